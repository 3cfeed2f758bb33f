/*
 * Tests that request pages of the served test site through the shared Site fixture and compare the
 * markup the custom controls render against exact expected strings. Most pages put one control per
 * line or separate outputs with '|', so a test can check each control on its own. Site.Lines trims
 * every line and drops blank ones, so the indentation and blank lines of a page don't affect the
 * result. Postbacks go through Site.PostBack, which first fetches the page so that its hidden
 * fields go back with the posted values.
 */
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The "site" collection makes xUnit hand this class the same Site instance as HelperTests, so
    /// the server starts once for both classes and their tests don't run in parallel against it.
    /// </summary>
    [Collection("site")]
    public class ControlTests
    {
        private readonly Site _site;

        public ControlTests(Site site) { _site = site; }

        [Fact]
        public async Task GoogleAnalyticsRendersTheScriptOnlyWithATrackerId()
        {
            // Trimming removes the whitespace around the page's output so that StartsWith and
            // EndsWith test the markup itself.
            var page = (await _site.Get("Analytics.aspx")).Trim();
            Assert.StartsWith("<script type=\"text/javascript\">var gaJsHost", page);
            Assert.Contains("var pageTracker = _gat._getTracker(\"UA-1-2\");pageTracker._trackPageview();", page);
            // The page must end with the script's closing tag followed only by two pipes, so
            // nothing is rendered between or after those separators.
            Assert.EndsWith("</script>||", page);
        }

        [Fact]
        public async Task MetaElementRendersTypeAndContent()
        {
            // The whole page must be exactly this one element, with the attribute names keeping
            // the casing shown.
            Assert.Equal("<meta Type=\"keywords\" Content=\"a,b\" />", (await _site.Get("Meta.aspx")).Trim());
        }

        [Fact]
        public async Task HyperLinkPopupNormalisesTheUrlAndFallsBackToIt()
        {
            Assert.Equal(new[]
            {
                "<a title=\"www.example.org\" Name=\"top\" href=\"http://www.example.org\" target=\"_new\">www.example.org</a>",
                "<a title=\"Tip\" href=\"http://example.org/a\" target=\"_new\">A</a>",
                "<a title=\"~/Meta.aspx\" href=\"Meta.aspx\">~/Meta.aspx</a>",
                "<a title=\"#\" class=\"aspNetDisabled\">#</a>",
                "<a class=\"aspNetDisabled\"></a>"
            }, Site.Lines(await _site.Get("HyperLink.aspx")));
        }

        [Fact]
        public async Task HyperLinkPopupOpensAWindowOnlyWithPopupAndAllowPopups()
        {
            // Served from a subfolder, the href becomes "../a.aspx" while window.open gets
            // "/a.aspx". Only the first link carries an Onclick; the second renders as a plain
            // link.
            Assert.Equal(new[]
            {
                "<a title=\"~/a.aspx\" Onclick=\"window.open(&#39;/a.aspx&#39;,&#39;&#39;,&#39;width=300,height=200,location=0,menubar=0,resizable=0,scrollbars=1,status=0,left=0,top=0,toolbar=0,titlebar=1,channelmode=0,directories=0,fullscreen=0&#39;,true);return false;\" href=\"../a.aspx\">~/a.aspx</a>",
                "<a title=\"~/a.aspx\" href=\"../a.aspx\">~/a.aspx</a>"
            }, Site.Lines(await _site.Get("popups/HyperLink.aspx")));
        }

        [Fact]
        public async Task ImageSpanWrapsTheImageInASpanAndAnOptionalLink()
        {
            // The first image sits inside a link whose Onclick opens a popup and is followed by a
            // title span. The second has no link, and its size appears both on the container span
            // and on the img.
            Assert.Equal(new[]
            {
                "<span class=\"box\"><a title=\"Photo\" Name=\"p\" Onclick=\"window.open(&#39;http://www.example.org&#39;,&#39;_new&#39;,&#39;width=300,height=800,location=0,menubar=0,resizable=0,scrollbars=0,status=0,left=0,top=0,toolbar=0,titlebar=1,channelmode=0,directories=0,fullscreen=0&#39;,true);return false;\" href=\"http://www.example.org\" target=\"_new\"><img src=\"../img/photo.jpg\" alt=\"Photo\" /><span class=\"imgTitle\">Photo</span></a></span>",
                "<span class=\"imgContainer\" style=\"display:inline-block;height:40px;width:120px;\"><img src=\"../img/photo.jpg\" alt=\"photo\" style=\"height:40px;width:120px;\" /></span>"
            }, Site.Lines(await _site.Get("popups/ImageSpan.aspx")));
        }

        [Fact]
        public async Task MediaObjectRendersAnExistingFileOnly()
        {
            // The page separates four media outputs with '|'. Each part is trimmed so that the
            // checks below can anchor on its first and last characters.
            var parts = (await _site.Get("Media.aspx")).Split('|').Select(part => part.Trim()).ToArray();
            // The first part is an object with nested object and embed fallbacks, checked at its
            // start, middle and end.
            Assert.StartsWith("<object classid=\"6BF52A52-394A-11d3-B153-00C04F79FAA6\" codebase=\"http://activex.microsoft.com/activex/controls/mplayer/en/ nsmp2inf.cab\" width=\"200\" height=\"30\" type=\"audio/wav\" data=\"media/a.wav\"", parts[0]);
            Assert.Contains("<param name=\"autoplay\" value=\"true\"></param><param name=\"autostart\" value=\"1\"></param><param name=\"pluginspage\" value=\"http://www.microsoft.com/windows/windowsmedia/download/\"></param><object type=\"audio/wav\" data=\"media/a.wav\" width=\"200\" height=\"30\"><param name=\"src\" value=\"media/a.wav\"></param>", parts[0]);
            Assert.EndsWith("<embed src=\"media/a.wav\" type=\"audio/wav\" width=\"200\" height=\"30\" autostart=\"true\" controller=\"false\" pluginspage=\"http://www.microsoft.com/windows/windowsmedia/download/\"></embed><a href=\"media/a.wav\" title=\"Song\">Song</a></object>\n</object>", parts[0]);
            // The second part is a single script call and must contain no param elements.
            Assert.Contains("<script language=\"JavaScript\" type=\"text/javascript\">QT_WriteOBJECT('media/a.wav','200','30','','emb#pluginspage','http://www.microsoft.com/windows/windowsmedia/download/','autoplay','false','controller','false')</script>", parts[1]);
            Assert.DoesNotContain("<param", parts[1]);
            Assert.StartsWith("<object classid=\"clsid:02BF25D5-8C17-4B23-BC80-D3488ABDDC6B\" codebase=\"http://www.apple.com/qtactivex/qtplugin.cab\" width=\"0\" height=\"16\"", parts[2]);
            Assert.Contains("<param name=\"pluginspage\" value=\"http://www.apple.com/quicktime/download/\">", parts[2]);
            // The fourth segment must be empty: that control renders nothing.
            Assert.Equal("", parts[3]);
        }

        [Fact]
        public async Task GroupingRepeaterOpensAndClosesGroupsAroundTheRows()
        {
            var page = await _site.Get("Grouping.aspx");
            // The first line must show both groups, each opened before its rows and closed after
            // them.
            Assert.Equal("[A:(xone),(ytwo)],[B:(zthree)].", Site.Lines(page)[0]);
            Assert.Contains("|[G(Sa1S)G][G(Sb1S)(Sb2S)G][G(Sa2S)G]|", page);
            // The same grouped markup must come back after a postback, not only on the first
            // request.
            var response = await _site.PostBack("Grouping.aspx");
            Assert.Contains("|[G(Sa1S)G][G(Sb1S)(Sb2S)G][G(Sa2S)G]|", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task RadioButtonListUlRendersOneGroupAndReadsThePostedChoice()
        {
            var page = await _site.Get("Radio.aspx");
            var lines = Site.Lines(page);
            // Only the lines from "<ul>" up to the first "</td>" are compared. The '&' in the
            // value and the label is encoded as "&amp;", and both inputs share the name "W$Radio",
            // so they form one radio group.
            Assert.Equal(new[]
            {
                "<ul>", "<li>",
                "<input id=\"W_Radio_0\" name=\"W$Radio\" type=\"radio\" value=\"x&amp;y\" />",
                "<label for=\"W_Radio_0\">Fish &amp; Chips</label>",
                "</li>", "<li>",
                "<input id=\"W_Radio_1\" name=\"W$Radio\" type=\"radio\" value=\"b\" checked />",
                "<label for=\"W_Radio_1\">B</label>",
                "</li>", "</ul>"
            }, lines.SkipWhile(line => line != "<ul>").TakeWhile(line => line != "</td>"));
            // The lines are filtered on their trimmed text but compared untrimmed, so every "<li>"
            // line must carry the same leading whitespace for one distinct line to remain.
            Assert.Single(page.Split('\n').Where(line => line.TrimStart() == "<li>").Distinct());
            // Posting the unencoded value "x&y" must select the first item, index 0.
            var response = await _site.PostBack("Radio.aspx", "W$Radio", "x&y");
            Assert.Contains("Chosen=0", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task PayPalDropDownListTakesItsOptionsAndPostsBack()
        {
            var page = await _site.Get("PayPal.aspx");
            // The select posts back on change. Its script is HTML-encoded, which gives the escaped
            // quotes.
            Assert.Contains("<select name=\"Colour\" onchange=\"setTimeout(&#39;__doPostBack(\\&#39;Colour\\&#39;,\\&#39;\\&#39;)&#39;, 0)\" id=\"Colour\">", page);
            // Removing '\r' lets the newline-and-tab join between the options match whatever line
            // endings the server writes.
            Assert.Contains("<option value=\"red\">Red</option>\n\t<option value=\"blue\">Blue</option>", page.Replace("\r", ""));
        }

        [Fact]
        public async Task PayPalButtonRedirectsWithTheAssociatedValue()
        {
            // Posting a button's name, even with an empty value, counts as clicking it. The client
            // doesn't follow redirects, so the test sees the 302 and its Location.
            var byId = await _site.PostBack("PayPal.aspx", "Colour", "blue", "Note", "unused", "ById", "");
            Assert.Equal(HttpStatusCode.Found, byId.StatusCode);
            Assert.Equal("https://paypal.test/?cmd=_s-xclick&id=B1&cur=GBP&v=blue", byId.Headers.Location.OriginalString);
            // This button takes its value from the Note field, and the value is URL-encoded: the
            // space becomes '+' and '&' becomes %26.
            var byControl = await _site.PostBack("PayPal.aspx", "Colour", "blue", "Note", "a b&c", "ByControl", "");
            Assert.Equal("https://paypal.test/?cmd=_s-xclick&id=B2&cur=GBP&v=a+b%26c", byControl.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task PayPalButtonOpensAPopupOnlyWhenTheSessionHasJavascript()
        {
            // With js=true the button answers 200 with a window.open script that carries the same
            // URL. With js=false it redirects instead.
            var popup = await _site.PostBack("popups/PayPal.aspx?js=true", "Note", "x", "Buy", "");
            Assert.Equal(HttpStatusCode.OK, popup.StatusCode);
            Assert.Contains("window.open('https://paypal.test/?cmd=_s-xclick&id=B3&cur=GBP&v=x','Popup','width=1200,height=800,location=1,menubar=0,resizable=1,scrollbars=1,status=1,left=0,top=0,toolbar=0,titlebar=1,channelmode=0,directories=0,fullscreen=0',true);", await popup.Content.ReadAsStringAsync());
            var redirect = await _site.PostBack("popups/PayPal.aspx?js=false", "Note", "x", "Buy", "");
            Assert.Equal("https://paypal.test/?cmd=_s-xclick&id=B3&cur=GBP&v=x", redirect.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task ServerTransferAnswersWithTheTargetPage()
        {
            // Transferring answers with the target page's exact output. Without a "to" value, the
            // page's own text ends with "Not transferred".
            Assert.Equal("<meta Type=\"keywords\" Content=\"a,b\" />", (await _site.Get("Transfer.aspx?to=Meta.aspx")).Trim());
            Assert.EndsWith("Not transferred", (await _site.Get("Transfer.aspx")).Trim());
        }

        [Fact]
        public async Task PopupWindowBuildsTheScriptFromItsSettings()
        {
            // The three expected scripts show the effect of the settings: a link target uses
            // this.href and appends "return false;", an explicit URL with the last argument false
            // gets no return, and the third control renders only "return false;".
            Assert.Equal(new[]
            {
                "window.open(this.href,'Popup','width=1200,height=800,location=1,menubar=0,resizable=1,scrollbars=1,status=1,left=0,top=0,toolbar=0,titlebar=1,channelmode=0,directories=0,fullscreen=0',true);return false;",
                "window.open('/docs/a.aspx','Doc','width=300,height=800,location=1,menubar=0,resizable=1,scrollbars=1,status=1,left=0,top=0,toolbar=0,titlebar=1,channelmode=0,directories=0,fullscreen=0',false);",
                "return false;"
            }, Site.Lines(await _site.Get("Popup.aspx")));
        }
    }
}
