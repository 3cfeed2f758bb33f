using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using FenviTec.Common.System.String;
namespace FenviTec.Common.Web.UI {
    /// <summary>
    /// Provides methods for working with Web controls.
    /// </summary>
    public static class WebUtils {
        #region Methods
        #region Get Value From
        /// <summary>
        /// Gets the value from the session as a String.
        /// </summary>
        /// <param name="key">The key used as input to the query.</param>
        /// <returns>The value from the session as a String.</returns>
        public static string GetValueFromSessionAsString(string key) {
            var context = global::System.Web.HttpContext.Current;
            // Only this session reader returns null instead of failing when there is no context,
            // no session or no key.
            if (context == null || context.Session == null || key == null || context.Session[key] == null) {
                return null;
            }
            return context.Session[key].ToString();
        }
        /// <summary>
        /// Gets the value from the session as a Boolean.
        /// </summary>
        /// <param name="key">The key used as input to the query.</param>
        /// <returns>The value from the session as a Boolean.</returns>
        public static bool GetValueFromSessionAsBoolean(string key) {
            var result = false;
            // This needs a current context and session. A missing key gives false.
            if (global::System.Web.HttpContext.Current.Session[key] != null) {
                result = global::System.Web.HttpContext.Current.Session[key].ToString().ToBoolean();
            }
            return result;
        }
        /// <summary>
        /// Gets the value from the query string as a String.
        /// </summary>
        /// <param name="key">The key used as input to the query.</param>
        /// <returns>The value from the query string as a String.</returns>
        public static string GetValueFromQueryStringAsString(string key) {
            // ASP.NET has already decoded QueryString values, so a raw "a%2Bb" comes back as "a+b",
            // and a missing key gives null.
            return global::System.Web.HttpContext.Current.Request.QueryString[key];
        }
        /// <summary>
        /// Gets the value from the query string as an Integer.
        /// </summary>
        /// <param name="key">The key used as input to the query.</param>
        /// <returns>The value from the query string as an Integer.</returns>
        public static int GetValueFromQueryStringAsInt(string key) {
            // A missing key passes null to ToInt32, whereas the Double reader returns 0 without
            // converting.
            var result = GetValueFromQueryStringAsString(key);
            return result.ToInt32();
        }
        /// <summary>
        /// Gets the value from the query string as a Double.
        /// </summary>
        /// <param name="key">The key used as input to the query.</param>
        /// <returns>The value from the query string as a Double.</returns>
        public static double GetValueFromQueryStringAsDouble(string key) {
            double result = 0;
            // A missing key gives 0.
            if (global::System.Web.HttpContext.Current.Request.QueryString[key] != null) {
                result = GetValueFromQueryStringAsString(key).ToDouble();
            }
            return result;
        }
        /// <summary>
        /// Gets the value from the control as a String.
        /// </summary>
        /// <param name="control">The control to get the value of.</param>
        /// <returns>The value from the query string as a String.</returns>
        public static string GetValueFromControlAsString(Control control) {
            // Values are HTML-encoded by default.
            return GetValueFromControlAsString(control, true);
        }
        /// <summary>
        /// Gets the value from the control as a String.
        /// </summary>
        /// <param name="control">The control to get the value of.</param>
        /// <param name="htmlEncode">Whether to encode the value.</param>
        /// <returns>The value from the query string as a String.</returns>
        public static string GetValueFromControlAsString(Control control, bool htmlEncode) {
            // A null control gives null.
            if (control == null) return null;
            string value = null;
            var server = global::System.Web.HttpContext.Current.Server;
            // Types are matched exactly, so subclasses of TextBox, RadioButtonList and CheckBox
            // yield null. DropDownList also accepts direct subclasses. Any other control yields
            // null before encoding.
            if (Object.ReferenceEquals(control.GetType(), typeof(TextBox))) {
                value = ((TextBox)control).Text;
            }
            if (Object.ReferenceEquals(control.GetType(), typeof(DropDownList)) || Object.ReferenceEquals(control.GetType().BaseType, typeof(DropDownList))) {
                value = ((DropDownList)control).SelectedValue;
            }
            if (Object.ReferenceEquals(control.GetType(), typeof(RadioButtonList))) {
                value = ((RadioButtonList)control).SelectedValue;
            }
            if (Object.ReferenceEquals(control.GetType(), typeof(CheckBox))) {
                // Gives "True" or "False".
                value = ((CheckBox)control).Checked.ToString();
            }
            // When encoding, "a&b" becomes "a&amp;b".
            if (!htmlEncode) return value;
            return server.HtmlEncode(value);
        }
        /// <summary>
        /// Gets the value from the control as an Integer.
        /// </summary>
        /// <param name="control">The control to get the value of.</param>
        /// <returns>The value from the query string as an Integer.</returns>
        public static int GetValueFromControlAsInt(Control control) {
            // The Int and DateTime readers convert the HTML-encoded text, because they call the
            // one-argument overload.
            var result = GetValueFromControlAsString(control);
            return result.ToInt32();
        }
        /// <summary>
        /// Gets the value from the control as a DateTime.
        /// </summary>
        /// <param name="control">The control to get the value of.</param>
        /// <returns>The value from the query string as a DateTime.</returns>
        public static DateTime GetValueFromControlAsDateTime(Control control) {
            return GetValueFromControlAsString(control).ToDateTime();
        }
        /// <summary>
        /// Gets the value from the control as a DateTime in UTC.
        /// </summary>
        /// <param name="control">The control to get the value of.</param>
        /// <returns>The value from the query string as a DateTime in UTC.</returns>
        public static DateTime GetValueFromControlAsDateTimeUtc(Control control) {
            return GetValueFromControlAsString(control).ToDateTimeUtc();
        }
        #endregion
        #endregion
    }
}
