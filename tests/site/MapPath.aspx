<%@ Page Language="C#" %>
<%= FenviTec.Common.Web.HttpServerUtilityHelper.MapPath("/elsewhere", "img/a.gif") %>|<%= Server.MapPath("~/img/a.gif") %>
