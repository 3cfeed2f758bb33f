<%@ Page Language="C#" %>
<ft:MediaObject runat="server" FileUrl="media/a.wav" Width="200" Height="30" AutoPlay="true" Title="Song" />|
<ft:MediaObject runat="server" FileUrl="media/a.wav" Width="200" Height="30" Javascript="true" />|
<ft:MediaObject runat="server" FileUrl="media/a.wav" Player="Quicktime" />|
<ft:MediaObject runat="server" FileUrl="media/none.mp3" />|
