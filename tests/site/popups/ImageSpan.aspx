<%@ Page Language="C#" %>
<ft:ImageSpan runat="server" ImageUrl="~/img/photo.jpg" Title="Photo" ContainerClass="box" NavigateUrl="www.example.org" Name="p" Popup="true" PopupWidth="300" />
<ft:ImageSpan runat="server" ImageUrl="~/img/photo.jpg" Width="120" Height="40" />
