using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using FenviTec.Common.System.String;

namespace FenviTec.Common.Web.UI.WebControls
{
    /// <summary>
    /// An extended hyperlink that does a 
    /// HttpContext.Current.Server.Transfer <see cref="M:System.Web.HttpServerUtility.Transfer(string)"/> on init
    /// </summary>
    [ToolboxData("<{0}:ServerTransfer runat=server />")]
    public class ServerTransfer : HyperLinkPopup
    {
        #region Overridden Methods

        /// <summary>
        /// Override method OnInit <see cref="M:System.Web.UI.Control.OnInit(EventArgs)"/>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // The transfer happens during init, so the rest of the page lifecycle is stopped; with
            // no URL the control initialises as a plain link.
            if (!string.IsNullOrEmpty(NavigateUrl))
                HttpContext.Current.Server.Transfer(NavigateUrl);
            base.OnInit(e);
        }
        #endregion
    }
}
