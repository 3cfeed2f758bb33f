<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title>Back end controls</title>
  <ft:MetaElement runat="server" Type="description" Content="Example of the controls" />
</head>
<body>
  <form runat="server">
    <p><ft:HyperLinkPopup runat="server" NavigateUrl="www.example.org" Popup="true" PopupWidth="640" PopupHeight="480" /></p>
    <ft:RadioButtonListUl ID="Size" runat="server">
      <asp:ListItem Value="S" Text="Small" Selected="True" />
      <asp:ListItem Value="L" Text="Large" />
    </ft:RadioButtonListUl>
    <ft:PayPalDropDownList ID="Colour" runat="server">
      <Options>
        <asp:ListItem Value="red" Text="Red" />
        <asp:ListItem Value="blue" Text="Blue" />
      </Options>
    </ft:PayPalDropDownList>
    <ft:PayPalButton runat="server" Text="Buy" CommandArgument="BUTTON1" AssociatedControlID="Colour" />
    <ft:GoogleAnalytics runat="server" TrackerId="UA-0000000-1" />
  </form>
</body>
</html>
