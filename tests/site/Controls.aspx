<%@ Page Language="C#" %>
<%@ Import Namespace="FenviTec.Common.Web.UI" %>
<form runat="server">
<asp:TextBox ID="Text" runat="server" Text="a&b" /><asp:TextBox ID="Number" runat="server" Text="42" /><asp:TextBox ID="When" runat="server" Text="2020-01-02T03:04:05+02:00" />
<asp:DropDownList ID="List" runat="server"><asp:ListItem Value="d" /></asp:DropDownList>
<ft:PayPalDropDownList ID="Sub" runat="server"><Options><asp:ListItem Value="p" /></Options></ft:PayPalDropDownList>
<asp:RadioButtonList ID="Radios" runat="server"><asp:ListItem Value="r" Selected="True" /></asp:RadioButtonList>
<asp:CheckBox ID="Check" runat="server" Checked="true" />
</form>
Values=<%= WebUtils.GetValueFromControlAsString(Text) %>|<%= WebUtils.GetValueFromControlAsString(Text, false) %>|<%= WebUtils.GetValueFromControlAsString(List) %>|<%= WebUtils.GetValueFromControlAsString(Sub) %>|<%= WebUtils.GetValueFromControlAsString(Radios) %>|<%= WebUtils.GetValueFromControlAsString(Check) %>|<%= WebUtils.GetValueFromControlAsString(null) == null %>|<%= WebUtils.GetValueFromControlAsInt(Number) %>|<%= WebUtils.GetValueFromControlAsDateTime(When).ToUniversalTime().ToString("s") %>|<%= WebUtils.GetValueFromControlAsDateTimeUtc(When).ToString("o") %>
