<%@ Page Language="C#" %>
<script runat="server">void Page_Load(object sender, EventArgs e) { Session["Javascript"] = Request["js"]; }</script>
<form runat="server"><asp:TextBox ID="Note" runat="server" /><ft:PayPalButton ID="Buy" runat="server" CommandArgument="B3" AssociatedControlID="Note" /></form>
