<%@ Page Language="C#" %>
<script runat="server">
void Page_Load(object sender, EventArgs e) {
    Rows.DataSource = new[] { new { L = "A", S = "x", N = "one" }, new { L = "A", S = "y", N = "two" }, new { L = "B", S = "z", N = "three" } };
    Rows.DataBind();
    if (IsPostBack) return;
    Towns.DataSource = new[] { new { L = "North", S = "Ayr", N = "a1" }, new { L = "South", S = "Ayr", N = "b1" }, new { L = "South", S = "Bath", N = "b2" }, new { L = "North", S = "Ayr", N = "a2" } };
    Towns.DataBind();
    Towns.DataBind();
}
</script>
<ft:GroupingRepeater ID="Rows" runat="server" GroupColumn="L" SubGroupColumn="S"><GroupHeaderTemplate>[<%# Eval("L") %>:</GroupHeaderTemplate><SubGroupHeaderTemplate>(<%# Eval("S") %></SubGroupHeaderTemplate><ItemTemplate><%# Eval("N") %></ItemTemplate><SubGroupFooterTemplate>)</SubGroupFooterTemplate><GroupFooterTemplate>]</GroupFooterTemplate><SeparatorTemplate>,</SeparatorTemplate><FooterTemplate>.</FooterTemplate></ft:GroupingRepeater>
<form runat="server">|<ft:GroupingRepeater ID="Towns" runat="server" GroupColumn="L" SubGroupColumn="S"><GroupHeaderTemplate>[G</GroupHeaderTemplate><SubGroupHeaderTemplate>(S</SubGroupHeaderTemplate><ItemTemplate><%# Eval("N") %></ItemTemplate><SubGroupFooterTemplate>S)</SubGroupFooterTemplate><GroupFooterTemplate>G]</GroupFooterTemplate></ft:GroupingRepeater>|</form>
