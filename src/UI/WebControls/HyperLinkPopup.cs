using System;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using FenviTec.Common.System.String;

namespace FenviTec.Common.Web.UI.WebControls
{
    /// <summary>
    /// An extended hyperlink that can be popup up using javascript window.open
    /// </summary>
    [ToolboxData("<{0}:HtmlLinkPopup runat=server />")]
    public class HyperLinkPopup : HyperLink,IHyperLinkPopup
    {
        private const string DefaultTarget = "_new";
        private bool _externalLink;

        /// <summary>
        /// Controls popup generation
        /// </summary>
        public bool Popup { get; set; }

        /// <summary>
        /// Controls display of popup url address bar
        /// </summary>
        public bool PopupShowLocation { get; set; }

        /// <summary>
        /// Controls display of popup status bar
        /// </summary>
        public bool PopupStatusbar { get; set; }

        /// <summary>
        /// Controls display of popup menu bar
        /// </summary>
        public bool PopupMenubar { get; set; }
        
        /// <summary>
        /// Popup width
        /// </summary>
        public int PopupWidth { get; set; }

        /// <summary>
        /// Popup height
        /// </summary>
        public int PopupHeight { get; set; }

        /// <summary>
        /// Controls popup resizing
        /// </summary>
        public bool PopupResizable { get; set; }

        /// <summary>
        /// Controls popup scrolling
        /// </summary>
        public bool PopupScrollBars { get; set; }

        /// <summary>
        /// Sets popup Hyperlink Name for Named Anchors <a name=""></a>
        /// </summary>
        public string Name { get; set; }

        #region Overridden Methods

        /// <summary>
        /// Override method OnPreRender <see cref="M:System.Web.UI.Control.OnPreRender(EventArgs)"/>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreRender(EventArgs e)
        {
            // Text must be filled before ToolTip, because the tooltip falls back to the text,
            // which in turn falls back to the URL.
            UpdateText();
            UpdateToolTip();
            base.OnPreRender(e);
        }

        /// <summary>
        /// Override method RenderBeginTag <see cref="M:System.Web.UI.WebControls.WebControl.RenderBeginTag(HtmlTextWriter)"/>
        /// </summary>
        /// <param name="writer"></param>
        public override void RenderBeginTag(HtmlTextWriter writer)
        {
            // These run at render time rather than pre-render, so the URL is normalised after any
            // page code has changed NavigateUrl.
            UpdateName();
            SetNavigateUrl();
            UpdateTarget();
            UpdateOnClick();
            base.RenderBeginTag(writer);
        }

        private void UpdateTarget()
        {
            // Runs after SetNavigateUrl has set _externalLink and before the popup script reads
            // Target.
            if (_externalLink && string.IsNullOrEmpty(Target))
                Target = DefaultTarget;
        }

        private void UpdateText()
        {
            if (string.IsNullOrEmpty(Text))
                Text = NavigateUrl;
        }

        private void UpdateToolTip()
        {
            if (string.IsNullOrEmpty(ToolTip))
                ToolTip = Text;
        }

        private void UpdateName()
        {
            if (!string.IsNullOrEmpty(Name))
                Attributes.Add(HtmlTextWriterAttribute.Name.ToString(), Name);
        }

        private void SetNavigateUrl()
        {
            // An empty URL or "#" turns the link into a disabled "#" anchor.
            if (!string.IsNullOrEmpty(NavigateUrl) && (!string.Equals(NavigateUrl, "#")))
            {
                if (NavigateUrl.StartsWith("http") || NavigateUrl.StartsWith("www"))
                {
                    _externalLink = true; //used when generating ainchor tag
                    if (NavigateUrl.StartsWith("www"))
                        NavigateUrl = "http://" + NavigateUrl;
                }
            }
            else
            {
                NavigateUrl = "#";
                Enabled = false;
            }
        }

        private void UpdateOnClick()
        {
            // Popups need both the Popup property and the AllowPopups app setting to be true;
            // otherwise no onclick is added and the link navigates normally.
            if (!Popup || !ConfigurationManager.AppSettings["AllowPopups"].ToBoolean()) return;

            var win = new PopupWindow
                {
                    NavigateUrl = NavigateUrl,
                    Target = Target,
                    Height = PopupHeight,
                    Location = PopupShowLocation,
                    Menubar = PopupMenubar,
                    Width = PopupWidth,
                    Resizable = PopupResizable,
                    Scrollbars = PopupScrollBars,
                    Status = PopupStatusbar,
                    Link = true
                };
            // The onclick script is built from the URL after SetNavigateUrl, so it sees the
            // normalised address.
            Attributes.Add(HtmlTextWriterAttribute.Onclick.ToString(), win.Script);
        }

        string IHyperLinkPopup.NavigateUrl
        {
            get { return NavigateUrl; }
            set { NavigateUrl = value; }
        }
        #endregion

    }
}
