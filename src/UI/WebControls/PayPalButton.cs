using System;
using System.Configuration;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using FenviTec.Common.System.String;
using FenviTec.Publisher.Common.Keys;

namespace FenviTec.Common.Web.UI.WebControls
{
    /// <summary>
    /// An extended Button Control used to construct PayPal urls from an associted Control Id value
    /// </summary>
    [ToolboxData("<{0}:PayPalButton runat=server />")]
    public class PayPalButton:Button
    {
        /// <summary>
        /// Prefix convention used for paypal Control generation
        /// </summary>
        public const string ControlPrefix = "PayPalControl";
        private const string Cmd = "_s-xclick";
        private const string DefaultCurrency = "GBP";

        private string _navigateUrl;

        /// <summary>
        /// Id of control to extract from for query string generation
        /// </summary>
        public string AssociatedControlID { get; set; }
        /// <summary>
        /// Control to extract from for query string generation
        /// </summary>
        public Control AssociatedControl { get; set; }

        #region Overridden Methods

        /// <summary>
        /// Override method OnClick <see cref="M:System.Web.UI.WebControls.Button.OnClick(EventArgs)"/>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            // The base click handlers run before the URL is built and before any redirect.
            base.OnClick(e);
            
            GetNavigateUrl();

            // A popup is used only when the session says JavaScript is available and both the
            // AllowPopups and PayPalPopup settings are true; otherwise the response redirects.
            if (WebUtils.GetValueFromSessionAsBoolean(SessionKeys.Javascript) && ConfigurationManager.AppSettings["AllowPopups"].ToBoolean() &&
                ConfigurationManager.AppSettings["PayPalPopup"].ToBoolean())
            {
                var window = new PopupWindow {NavigateUrl = _navigateUrl, Link = false};
                // CommandArgument is the script key, so two buttons with the same argument
                // register only one popup.
                Page.ClientScript.RegisterStartupScript(GetType(), CommandArgument, window.Script, true);
            }
            else
                HttpContext.Current.Response.Redirect(_navigateUrl);
        }

        #endregion

        private void GetNavigateUrl()
        {
            var sb = new StringBuilder();
            string value = null;

            // The ID lookup takes precedence; AssociatedControl is used only when the ID gives no
            // value.
            if (!string.IsNullOrEmpty(AssociatedControlID) && NamingContainer!=null)
            {   
                var control = NamingContainer.FindControl(AssociatedControlID);
                if (control != null)
                    value = WebUtils.GetValueFromControlAsString(control, false);
            }

            if (value==null && AssociatedControl != null)
                value = WebUtils.GetValueFromControlAsString(AssociatedControl, false);
            
            var server = HttpContext.Current.Server;
            // PayPalUrl is an HTML-encoded format string with placeholders {0} command, {1}
            // CommandArgument, {2} currency and {3} the URL-encoded control value.
            sb.AppendFormat(server.HtmlDecode(ConfigurationManager.AppSettings["PayPalUrl"]), Cmd, CommandArgument, DefaultCurrency, server.UrlEncode(server.HtmlDecode(value)));
            _navigateUrl = sb.ToString();
        } 
    }
}
