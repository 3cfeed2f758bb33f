namespace FenviTec.Common.Web.UI.WebControls {
    /// <summary>
    /// Defines the settings of a hyperlink that can open its URL in a popup window.
    /// </summary>
    internal interface IHyperLinkPopup {
        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        string NavigateUrl { get; set; }
        /// <summary>
        /// Gets or sets the name of the popup window.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; set; }
        /// <summary>
        /// Gets or sets popup.
        /// </summary>
        /// <value>The popup.</value>
        bool Popup { get; set; }
        /// <summary>
        /// Gets or sets the height of the popup window.
        /// </summary>
        /// <value>The height.</value>
        int PopupHeight { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [popup menubar].
        /// </summary>
        /// <value><c>true</c> if [popup menubar]; otherwise, <c>false</c>.</value>
        bool PopupMenubar { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [popup resizable].
        /// </summary>
        /// <value><c>true</c> if [popup resizable]; otherwise, <c>false</c>.</value>
        bool PopupResizable { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [popup scroll bars].
        /// </summary>
        /// <value><c>true</c> if [popup scroll bars]; otherwise, <c>false</c>.</value>
        bool PopupScrollBars { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [popup show location].
        /// </summary>
        /// <value><c>true</c> if [popup show location]; otherwise, <c>false</c>.</value>
        bool PopupShowLocation { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [popup statusbar].
        /// </summary>
        /// <value><c>true</c> if [popup statusbar]; otherwise, <c>false</c>.</value>
        bool PopupStatusbar { get; set; }
        /// <summary>
        /// Gets or sets the width of the popup window.
        /// </summary>
        /// <value>The width.</value>
        int PopupWidth { get; set; }
    }
}
