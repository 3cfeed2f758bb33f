<%@ Page Language="C#" %>
<script runat="server">void Page_PreInit(object sender, EventArgs e) { Go.NavigateUrl = Request["to"]; } void Go_Init(object sender, EventArgs e) { Response.Write("Init|"); }</script>
<ft:ServerTransfer ID="Go" runat="server" OnInit="Go_Init" />Not transferred
