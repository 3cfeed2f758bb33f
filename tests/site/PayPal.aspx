<%@ Page Language="C#" %>
<script runat="server">void Page_Load(object sender, EventArgs e) { ByControl.AssociatedControl = Note; }</script>
<form runat="server">
<ft:PayPalDropDownList ID="Colour" runat="server"><Options><asp:ListItem Value="red" Text="Red" /><asp:ListItem Value="blue" Text="Blue" /></Options></ft:PayPalDropDownList>
<asp:TextBox ID="Note" runat="server" />
<ft:PayPalButton ID="ById" runat="server" CommandArgument="B1" AssociatedControlID="Colour" />
<ft:PayPalButton ID="ByControl" runat="server" CommandArgument="B2" />
</form>
