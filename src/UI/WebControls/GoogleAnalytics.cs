/*
 * Renders the page-tracking script for Google Analytics. The constructor builds the snippet once,
 * with a {TrackerId} placeholder. Render puts TrackerId in place of it, wraps the text in a script
 * child control and renders it.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace FenviTec.Common.Web.UI.WebControls
{
    /// <summary>
    /// A wrapper for the Google Analytics tracking script
    /// </summary>
    [ToolboxData("<{0}:GoogleAnalytics runat=server />")]
    public class GoogleAnalytics : Control
    {
        /// <summary>
        /// Render calls Replace on this builder itself, not on a copy.
        /// </summary>
        private readonly StringBuilder _googleAnalyticsScript=new StringBuilder();

        /// <summary>
        /// Default Constructor
        /// </summary>
        public GoogleAnalytics()
        {
            // Picks the host prefix from the page's protocol, so secure pages load the library
            // over https.
            const string s1 = @"var gaJsHost = ((""https:"" == document.location.protocol) ? ""https://ssl."" : ""http://www."");";
            // The tags are escaped so this literal does not close the surrounding script element.
            const string s2 = @"document.write(unescape(""%3Cscript src='"" + gaJsHost + ""google-analytics.com/ga.js' type='text/javascript'%3E%3C/script%3E""));";
            // The try block swallows errors, for example when ga.js did not load and _gat is
            // undefined.
            const string s3 = @"try {";
            const string s4 = @"var pageTracker = _gat._getTracker(""{TrackerId}"");";
            const string s5 = @"pageTracker._trackPageview();";
            const string s6 = @"} catch(err) {}";
            
            // Appended with no separators, so each piece must end in a semicolon or brace.
            _googleAnalyticsScript.Append(s1);
            _googleAnalyticsScript.Append(s2);
            _googleAnalyticsScript.Append(s3);
            _googleAnalyticsScript.Append(s4);
            _googleAnalyticsScript.Append(s5);
            _googleAnalyticsScript.Append(s6);
        }

        #region Overridden Methods

        /// <summary>
        /// Override method Render <see cref="M:System.Web.UI.Control.Render(HtmlTextWriter)"/>
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(HtmlTextWriter writer)
        {
            // With no id, Render returns before base.Render and writes nothing.
            if (string.IsNullOrEmpty(TrackerId)) return;
            _googleAnalyticsScript.Replace("{TrackerId}", TrackerId);
            var script = new HtmlGenericControl(HtmlTextWriterTag.Script.ToString().ToLower());
            script.Attributes.Add("type", "text/javascript");
            script.InnerHtml = _googleAnalyticsScript.ToString();
            // Added as a child during rendering, so base.Render writes it with any other children.
            Controls.Add(script);
            base.Render(writer);
        }

        /// <summary>
        /// Tracker Id assigned by Google Analytics
        /// </summary>
        public string TrackerId { get; set; } 
        #endregion
    }
}
