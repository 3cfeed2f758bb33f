using System;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace FenviTec.Common.Web.UI.WebControls
{
    /// <summary>
    /// Custom control to render an Image inside a Span containing
    /// a hyperlink with the ability to disable padding 
    /// A div tag is not used as that control will wrap to display another control underneath which is not always wanted.  
    /// If this issue occurs  just use an image
    /// </summary>
    [ToolboxData("<{0}:ImageSpan runat=server />")]
    public class ImageSpan : Image,IHyperLinkPopup
    {
        /// <summary>
        /// Default CSS classes are used when ContainerClass or TitleClass is not set.
        /// </summary>
        private const string DefaultContainerClass = "imgContainer";
        private const string DefaultTitleClass = "imgTitle";

        private HyperLinkPopup _hyperlink;
        private readonly WebControl _container;
        private readonly HtmlGenericControl _title;
        private readonly Image _image;

        /// <summary>
        /// Default contructor
        /// </summary>
        public ImageSpan()
        {
            _container = new WebControl(HtmlTextWriterTag.Span);
            _title = new HtmlGenericControl(HtmlTextWriterTag.Span.ToString().ToLower());
            // The image is this control itself, so setting _image properties changes how
            // base.Render writes the img tag.
            _image = this;
        }

        /// <summary>
        /// Image title
        /// </summary>
        public String Title { get; set; }

        /// <summary>
        /// Image css stype
        /// </summary>
        public string CssStyle { get; set; }

        /// <summary>
        /// Image hyperlink
        /// </summary>
        public string NavigateUrl { get; set; }

        /// <summary>
        /// Image hyperlink name for named anchors
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Popup or not
        /// </summary>
        public bool Popup { get; set; }

        /// <summary>
        /// Popup height
        /// </summary>
        public int PopupHeight { get; set; }

        /// <summary>
        /// Popup width
        /// </summary>
        public int PopupWidth { get; set; }

        /// <summary>
        /// Popup scrollbars or not
        /// </summary>
        public bool PopupScrollBars { get; set; }

        /// <summary>
        /// An event to be launched on click
        /// </summary>
        public string OnClick { get; set; }

        /// <summary>
        /// Popup window menu bar
        /// </summary>
        public bool PopupMenubar { get; set; }

        /// <summary>
        /// Popup resizable or not
        /// </summary>
        public bool PopupResizable { get; set; }

        /// <summary>
        /// Popup window address bar
        /// </summary>
        public bool PopupShowLocation { get; set; }

        /// <summary>
        /// Popup window status bar
        /// </summary>
        public bool PopupStatusbar { get; set; }

        /// <summary>
        /// Image container class
        /// </summary>
        public string ContainerClass { get; set; }

        /// <summary>
        /// Image container width
        /// </summary>
        public Unit ContainerWidth { get; set; }

        /// <summary>
        /// Image container height
        /// </summary>
        public Unit ContainerHeight { get; set; }

        /// <summary>
        /// Image style class
        /// </summary>
        public string ContainerStyle { get; set; }

        /// <summary>
        /// Image title html class attribute
        /// </summary>
        public string TitleClass { get; set; }

        #region Overridden Methods

        /// <summary>
        /// Override method OnPreRender <see cref="M:System.Web.UI.Control.OnPreRender(EventArgs)"/>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreRender(EventArgs e)
        {
            // The container is set up first; the hyperlink is built last so it copies the values
            // as they stand after the other updates.
            UpdateContainer();
            UpdateTitle();
            UpdateImage();
            UpdateHyperLink();
            base.OnPreRender(e);
        }

        /// <summary>
        /// Override method Render <see cref="M:System.Web.UI.Control.Render(HtmlTextWriter)"/>
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(HtmlTextWriter writer)
        {
            // The output nests as span, optional anchor, img, title span, so the title is inside
            // the link as well.
            _container.RenderBeginTag(writer);
            if (_hyperlink != null)
                _hyperlink.RenderBeginTag(writer);
            
            base.Render(writer);

            _title.RenderControl(writer);
            
            if (_hyperlink != null)
                _hyperlink.RenderEndTag(writer);
            
            _container.RenderEndTag(writer);
        }

        #endregion

        private void UpdateContainer()
        {
            _container.CssClass = !string.IsNullOrEmpty(ContainerClass) ? ContainerClass : DefaultContainerClass;
            _container.Attributes.Add(HtmlTextWriterAttribute.Style.ToString(), ContainerStyle);

            // The container takes the image's size only when neither a class nor a style is given,
            // so a stylesheet can size it otherwise.
            if (string.IsNullOrEmpty(ContainerClass) && string.IsNullOrEmpty(ContainerStyle))
            {
                ContainerWidth = Width;
                ContainerHeight = Height;
            }
            _container.Width = ContainerWidth;
            _container.Height = ContainerHeight;
        }
        

        private void UpdateHyperLink()
        {
            // A link is made when there is a URL or only a name, so a named anchor can wrap the
            // image.
            if (!string.IsNullOrEmpty(NavigateUrl) || !string.IsNullOrEmpty(Name))
            {
                _hyperlink = new HyperLinkPopup();
                UpdateHyperLinkProperties();
                if (!string.IsNullOrEmpty(AlternateText))
                    _hyperlink.ToolTip = AlternateText;
            }
        }

       

        /// <summary>
        /// Copies the matching hyperlink properties of this control to the hyperlink
        /// </summary>
        private void UpdateHyperLinkProperties()
        {
            // Copies each property declared on HyperLinkPopup or HyperLink that has a same-named
            // public property here, such as NavigateUrl, Name and the Popup settings; null values
            // and properties that cannot be set are left unset.
            if (_hyperlink == null) return;
            var hyperLinkControlType = typeof (HyperLinkPopup);
            var imageSpanType = typeof (ImageSpan);
            foreach (var property in hyperLinkControlType.GetProperties())
            {
                // Properties inherited from WebControl are left out, so the image's own CSS class,
                // size and style are not copied to the link.
                if (property.DeclaringType == typeof(HyperLinkPopup) || property.DeclaringType == typeof(HyperLink))
                {
                    var info = imageSpanType.GetProperty(property.Name);
                    if (info != null && property.CanWrite)
                    {
                        var v = info.GetValue(this, null);
                        if (v != null)
                            property.SetValue(_hyperlink, v, null);
                    } 
                }
                

            }   
        }

        private void UpdateTitle()
        {
            if (!string.IsNullOrEmpty(Title))
            {
                _title.Attributes.Add(HtmlTextWriterAttribute.Class.ToString().ToLower(), !string.IsNullOrEmpty(TitleClass) ? TitleClass : DefaultTitleClass);
                _title.InnerHtml = Title;
            }
            else _title.Visible = false;
        }

        private void UpdateImage()
        {
            if (string.IsNullOrEmpty(AlternateText))
                _image.AlternateText = !string.IsNullOrEmpty(Title) ? Title : Path.GetFileNameWithoutExtension(ImageUrl);
            
            if (!string.IsNullOrEmpty(CssStyle))
                _image.Attributes.Add(HtmlTextWriterAttribute.Style.ToString(), CssStyle);
        }
    }
}
