<%@ Page Language="C#" %>
<ft:HyperLinkPopup runat="server" NavigateUrl="~/a.aspx" Popup="true" PopupWidth="300" PopupHeight="200" PopupScrollBars="true" />
<ft:HyperLinkPopup runat="server" NavigateUrl="~/a.aspx" />
