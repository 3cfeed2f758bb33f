<%@ Page Language="C#" %>
<%@ Import Namespace="FenviTec.Common.Web.UI" %>
<% Session["flag"] = "True"; Session["number"] = 5; %>
<%= WebUtils.GetValueFromQueryStringAsString("s") %>|<%= WebUtils.GetValueFromQueryStringAsInt("i") %>|<%= WebUtils.GetValueFromQueryStringAsDouble("d") %>|<%= WebUtils.GetValueFromQueryStringAsString("none") == null %>|<%= WebUtils.GetValueFromQueryStringAsInt("none") %>|<%= WebUtils.GetValueFromQueryStringAsDouble("none") %>|<%= WebUtils.GetValueFromSessionAsString("number") %>|<%= WebUtils.GetValueFromSessionAsBoolean("flag") %>|<%= WebUtils.GetValueFromSessionAsString("none") == null %>|<%= WebUtils.GetValueFromSessionAsBoolean("none") %>
