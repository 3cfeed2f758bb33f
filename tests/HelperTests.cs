/*
 * Tests that fetch pages printing the results of the shared helpers, mostly joined with '|', and
 * compare each whole output in one assertion.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace BackEnd.Tests
{
    [Collection("site")]
    public class HelperTests
    {
        private readonly Site _site;

        public HelperTests(Site site) { _site = site; }

        [Fact]
        public async Task WebUtilsReadsTheQueryStringAndTheSession()
        {
            // The request decodes the query once, so s=a%2Bb%2520 becomes "a+b%20", and the page
            // prints it without decoding it again.
            Assert.Equal("a+b%20|42|2.5|True|0|0|5|True|True|False", (await _site.Get("Request.aspx?s=a%2Bb%2520&i=42&d=2.5")).Trim());
        }

        [Fact]
        public async Task WebUtilsReadsControls()
        {
            var page = await _site.Get("Controls.aspx");
            // Only the text after "Values=" (seven characters) is compared. The last two values
            // must show the same moment, the second one in UTC.
            Assert.Equal("a&amp;b|a&b|d|p|r|True|True|42|2020-01-02T01:04:05|2020-01-02T01:04:05.0000000Z", page.Substring(page.IndexOf("Values=") + 7).Trim());
        }

        [Fact]
        public async Task MapPathResolvesUnderTheSiteDuringARequest()
        {
            var paths = (await _site.Get("MapPath.aspx")).Trim().Split('|');
            Assert.EndsWith("/site/img/a.gif", paths[0]);
            // Both ways the page maps the same path must give the same physical path.
            Assert.Equal(paths[1], paths[0]);
        }

        [Fact]
        public async Task UriFetchExtractsFromAServedPage()
        {
            var lines = Site.Lines(await _site.Get("Fetch.aspx"));
            var found = lines[0].Split('|');
            // The title must keep its non-ASCII character.
            Assert.Equal(new[] { "Link list café", "one.htm;two.htm" }, found.Take(2));
            Assert.Equal("one.htm,One;two.htm,Two", found[2]);
            Assert.Equal(new[] { "one", "page=one;page=two", "0=href=\"one,page=one;0=href=\"two,page=two", "True" }, found.Skip(3));
            Assert.Equal("|True", lines[1]);
            Assert.Matches("^0\\|.+", lines[2]);
        }

        [Fact]
        public async Task ConfigurationHelperGuardsAndDecryptsAnUnprotectedSection()
        {
            Assert.Equal("False|False|True|False|True|True", (await _site.Get("Config.aspx")).Trim());
        }
    }
}
