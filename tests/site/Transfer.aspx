<%@ Page Language="C#" %>
<script runat="server">void Page_PreInit(object sender, EventArgs e) { Go.NavigateUrl = Request["to"]; }</script>
<ft:ServerTransfer ID="Go" runat="server" />Not transferred
