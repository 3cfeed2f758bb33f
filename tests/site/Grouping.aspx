<%@ Page Language="C#" %>
<script runat="server">
void Page_Load(object sender, EventArgs e) {
    Rows.DataSource = new[] { new { L = "A", S = "x", N = "one" }, new { L = "A", S = "y", N = "two" }, new { L = "B", S = "z", N = "three" } };
    Rows.DataBind();
}
</script>
<ft:GroupingRepeater ID="Rows" runat="server" GroupColumn="L" SubGroupColumn="S"><GroupHeaderTemplate>[<%# Eval("L") %>:</GroupHeaderTemplate><SubGroupHeaderTemplate>(<%# Eval("S") %></SubGroupHeaderTemplate><ItemTemplate><%# Eval("N") %></ItemTemplate><SubGroupFooterTemplate>)</SubGroupFooterTemplate><GroupFooterTemplate>]</GroupFooterTemplate><SeparatorTemplate>,</SeparatorTemplate><FooterTemplate>.</FooterTemplate></ft:GroupingRepeater>
