namespace FenviTec.Common.Web.UI.WebControls
{
    /// <summary>
    /// Control to expose properties for list items
    /// </summary>
    public class Option
    {
        /// <summary>
        /// Enabled state
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Select state
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// Text property
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Value property
        /// </summary>
        public string Value { get; set; }
    }
}
