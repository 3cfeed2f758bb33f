<%@ Page Language="C#" %>
<form runat="server"><asp:Wizard ID="W" runat="server" DisplaySideBar="false"><WizardSteps><asp:WizardStep runat="server">
<ft:RadioButtonListUl ID="Radio" runat="server"><asp:ListItem Value="x&y" Text="Fish & Chips" /><asp:ListItem Value="b" Text="B" Selected="True" /></ft:RadioButtonListUl>
</asp:WizardStep></WizardSteps></asp:Wizard></form>
Chosen=<%= Radio.SelectedIndex %>
