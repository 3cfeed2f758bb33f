<%@ Page Language="C#" %>
<ft:GoogleAnalytics runat="server" TrackerId="UA-1-2" />|<ft:GoogleAnalytics runat="server" />|
