namespace FenviTec.Publisher.Common.Keys {
    /// <summary>
    /// Keys of the values that pages keep in the session.
    /// </summary>
    public static class SessionKeys {
        /// <summary>
        /// Set to true by a page once it knows that the browser runs JavaScript.
        /// </summary>
        public const string Javascript = "Javascript";
    }
}
