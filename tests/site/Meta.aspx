<%@ Page Language="C#" %>
<ft:MetaElement runat="server" Type="keywords" Content="a,b" />
