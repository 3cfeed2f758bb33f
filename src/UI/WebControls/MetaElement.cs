using System.Web.UI;
using System.Web.UI.WebControls;

namespace FenviTec.Common.Web.UI.WebControls
{
    /// <summary>
    /// Control to expose a http meta tag
    /// </summary>
    [ToolboxData("<{0}:MetaElement runat=server />")]
    public class MetaElement:WebControl
    {
        /// <summary>
        /// Default contructor that inherits from WebControl
        /// </summary>
        public MetaElement():base(HtmlTextWriterTag.Meta.ToString().ToLower()){}

        /// <summary>
        /// Meta tag type property
        /// </summary>
        public string Type { private get; set; }

        /// <summary>
        /// Meta tag content property
        /// </summary>
        public string Content { private get; set; }

        #region Overridden Methods

        /// <summary>
        /// Override method Render <see cref="M:System.Web.UI.WebControls.WebControl.Render(HtmlTextWriter)"/>
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(HtmlTextWriter writer)
        {
            // Type and Content are added as attributes on every render even when null; there is no
            // getter from outside, so they can only be set.
            Attributes.Add("Type", Type);
            Attributes.Add("Content", Content);

            base.Render(writer);
        }

        #endregion
    }
}
