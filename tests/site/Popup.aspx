<%@ Page Language="C#" %>
<%@ Import Namespace="FenviTec.Common.Web.UI.WebControls" %>
<%= new PopupWindow().Script %>
<%= new PopupWindow { NavigateUrl = "~/docs/a.aspx", Target = "Doc", Width = 300, Height = 0, Link = false, Replace = false }.Script %>
<%= new PopupWindow { NavigateUrl = "#" }.Script %>
