<%@ Page Language="C#" %>
<ft:HyperLinkPopup runat="server" NavigateUrl="www.example.org" Popup="true" Name="top" />
<ft:HyperLinkPopup runat="server" NavigateUrl="http://example.org/a" Text="A" ToolTip="Tip" />
<ft:HyperLinkPopup runat="server" NavigateUrl="~/Meta.aspx" />
<ft:HyperLinkPopup runat="server" NavigateUrl="#" />
<ft:HyperLinkPopup runat="server" />
