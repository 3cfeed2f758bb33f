<%@ Page Language="C#" %>
<%@ Import Namespace="FenviTec.Common.Web" %>
<%@ Import Namespace="System.Collections" %>
<%@ Import Namespace="System.Linq" %>
<script runat="server">
static string Keys(ArrayList groupings) { return string.Join(";", groupings.Cast<Hashtable>().Select(h => string.Join(",", h.Keys.Cast<string>().OrderBy(k => k).Select(k => k + "=" + h[k])))); }
</script>
<% var links = Request.Url.GetLeftPart(UriPartial.Authority) + "/Links.htm"; var fetch = new UriFetch(); var none = new UriFetch(); var down = new UriFetch(); %>
<%= fetch.GetPageTitle(links) %>|<%= string.Join(";", fetch.GetHrefsFromPage(links)) %>|<%= string.Join(";", fetch.GetHrefsExtendedFromPage(links)) %>|<%= fetch.GetValueFromResponse(links, "href=\"(?'page'[a-z]+)", "page") %>|<%= Keys(fetch.ExtractGroupings(links, "href=\"(?'page'[a-z]+)", System.Text.RegularExpressions.RegexOptions.None, false)) %>|<%= Keys(fetch.ExtractGroupings(links, "href=\"(?'page'[a-z]+)", System.Text.RegularExpressions.RegexOptions.None, true)) %>|<%= fetch.ErrorMessage == null %>
<%= none.GetValueFromResponse(links, "nothing(?'x'here)", "x") %>|<%= none.ErrorMessage.StartsWith("No match found") %>
<%= down.GetHrefsFromPage("http://localhost:1/").Count %>|<%= down.ErrorMessage %>
