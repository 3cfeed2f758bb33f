<%@ Page Language="C#" %>
<%@ Import Namespace="FenviTec.Common.Web.Configuration" %>
<%@ Import Namespace="System.Collections.Generic" %>
<% var file = Server.MapPath("~/web.config"); var before = System.IO.File.ReadAllText(file); %>
<%= ConfigurationHelper.EncryptConfig(new List<string> { "" }, "RsaProtectedConfigurationProvider") %>|<%= ConfigurationHelper.EncryptConfig(new List<string> { "appSettings" }, "") %>|<%= ConfigurationHelper.EncryptConfig(new List<string>(), "") %>|<%= ConfigurationHelper.DecryptConfig(new List<string> { "" }) %>|<%= ConfigurationHelper.DecryptConfig(new List<string> { "appSettings" }) %>|<%= System.IO.File.ReadAllText(file) == before %>
