using System.Text;
namespace FenviTec.Common.Web.UI.WebControls {
    /// <summary>
    /// Represents the configuration of a Javascript window that can be opened by a Web application.<br/>
    /// http://www.javascripter.net/faq/opennewwindow.htm
    /// </summary>
    public class PopupWindow {
        #region Fields
        /// <summary>
        /// Used in place of a URL when NavigateUrl is empty, so the script opens whatever the
        /// clicked link points to when it is clicked.
        /// </summary>
        private const string Href = "this.href";
        /// <summary>
        /// The arguments are URL, window name, features and replace flag. The URL slot has no
        /// quotes because it may hold the expression this.href; literal URLs arrive already quoted
        /// from GetRelativeNavigateUrl.
        /// </summary>
        private const string PopupScript = "window.open({0},'{1}','{2}',{3});";
        /// <summary>
        /// Boolean features are written as 1 or 0.
        /// </summary>
        private const string FeaturesFormat = "width={0},height={1},location={2},menubar={3},resizable={4},scrollbars={5},status={6},left={7},top={8},toolbar={9},titlebar={10},channelmode={11},directories={12},fullscreen={13}";
        private bool _channelmode;
        private bool _directories;
        private bool _fullscreen;
        private int _left;
        private bool _location = true;
        private bool _menubar;
        private bool _resizable = true;
        private bool _scrollbars = true;
        private bool _status = true;
        private bool _titlebar = true;
        private bool _toolbar;
        private int _top;
        private bool _replace = true;
        private int _height = 800;
        private int _width = 1200;
        private string _name = "Popup";
        private bool _link = true;
        private string _script;
        private string _navigateUrl;
        #endregion
        #region Methods
        private void GetScript(string url, bool link) {
            var script = new StringBuilder();
            var features = new StringBuilder();
            // For example, "~/docs/a.aspx" becomes '/docs/a.aspx' with its quotes, and a null or
            // empty URL becomes this.href.
            url = string.IsNullOrEmpty(url) ? Href : GetRelativeNavigateUrl(url);
            // A "#" URL is never quoted and gets no window.open call. With Link on, the whole
            // script is then just return false;.
            if (url != "#") {
                features.AppendFormat(FeaturesFormat, _width, _height, _location ? 1 : 0, _menubar ? 1 : 0, _resizable ? 1 : 0, _scrollbars ? 1 : 0, _status ? 1 : 0, _left, _top,
                    _toolbar ? 1 : 0, _titlebar ? 1 : 0, _channelmode ? 1 : 0, _directories ? 1 : 0, _fullscreen ? 1 : 0);
                // The replace flag is written as a script boolean. With the defaults and no URL
                // the result is
                // window.open(this.href,'Popup','width=1200,height=800,location=1,menubar=0,resizable=1,scrollbars=1,status=1,left=0,top=0,toolbar=0,titlebar=1,channelmode=0,directories=0,fullscreen=0',true);
                script.AppendFormat(PopupScript, url, _name, features, _replace ? "true" : "false");
            }
            // Returning false from the click handler stops the link's own navigation, so only the
            // popup opens.
            if (link) {
                script.Append("return false;");
            }
            // Each call replaces the stored script, so nothing carries over from an earlier build.
            _script = script.ToString();
        }
        /// <summary>
        /// Removes every leading tilde and wraps the rest in single quotes. Empty and "#" come back
        /// unchanged.
        /// </summary>
        private static string GetRelativeNavigateUrl(string url) {
            var relativePath = url;
            if (!string.IsNullOrEmpty(url) && url != "#") {
                if (url.StartsWith("~")) {
                    relativePath = url.TrimStart('~');
                }
                relativePath = string.Format("'{0}'", relativePath);
            }
            return relativePath;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Specifies whether the new window should be set to theater mode.
        /// </summary>
        public bool Channelmode {
            get { return _channelmode; }
            set { _channelmode = value; }
        }
        /// <summary>
        /// Specifies whether the new window should have directory buttons.
        /// </summary>
        public bool Directories {
            get { return _directories; }
            set { _directories = value; }
        }
        /// <summary>
        /// Specifies whether the new window should be maximized.
        /// </summary>
        public bool Fullscreen {
            get { return _fullscreen; }
            set { _fullscreen = value; }
        }
        /// <summary>
        /// Specifies the pixel distance between the left side of the new window and the left side of the screen.
        /// </summary>
        public int Left {
            get { return _left; }
            set { _left = value; }
        }
        /// <summary>
        /// Specifies whether the new window should have a Location field.
        /// </summary>
        public bool Location {
            get { return _location; }
            set { _location = value; }
        }
        /// <summary>
        /// Specifies whether the new window should have a menu bar.
        /// </summary>
        public bool Menubar {
            get { return _menubar; }
            set { _menubar = value; }
        }
        /// <summary>
        /// Specifies whether the new window should be resizable.
        /// </summary>
        public bool Resizable {
            get { return _resizable; }
            set { _resizable = value; }
        }
        /// <summary>
        /// Specifies whether the new window should have scrollbars.
        /// </summary>
        public bool Scrollbars {
            get { return _scrollbars; }
            set { _scrollbars = value; }
        }
        /// <summary>
        /// Specifies whether the new window should have a Status field.
        /// </summary>
        public bool Status {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Specifies whether the new window should have a title bar.
        /// </summary>
        public bool Titlebar {
            get { return _titlebar; }
            set { _titlebar = value; }
        }
        /// <summary>
        /// Specifies whether the new window should have a toolbar.
        /// </summary>
        public bool Toolbar {
            get { return _toolbar; }
            set { _toolbar = value; }
        }
        /// <summary>
        /// Specifies the pixel distance between the top side of the new window and the top side of the screen.
        /// </summary>
        public int Top {
            get { return _top; }
            set { _top = value; }
        }
        /// <summary>
        /// Specifies the height of the new window in pixels.
        /// </summary>
        public int Height {
            get { return _height; }
            set {
                // Zero or negative values are ignored, and the previous height (800 by default)
                // stays.
                if (value > 0) {
                    _height = value;
                }
            }
        }
        /// <summary>
        /// Specifies the width of the new window in pixels.
        /// </summary>
        public int Width {
            get { return _width; }
            set {
                // Zero or negative values are ignored, and the previous width (1200 by default)
                // stays.
                if (value > 0) {
                    _width = value;
                }
            }
        }
        /// <summary>
        /// Specifies whether the script is used on a link and cancels the link's own navigation.
        /// </summary>
        public bool Link {
            get { return _link; }
            set { _link = value; }
        }
        /// <summary>
        /// Specifies the URL of the document to display.
        /// </summary>
        public string NavigateUrl {
            get { return _navigateUrl; }
            set {
                _navigateUrl = value;
            }
        }
        /// <summary>
        /// Specifies the name of the new window. This name can then be used as the target attribute for links and forms.
        /// </summary>
        public string Name {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Specifies whether the URL creates a new entry or replaces the current entry in the history list.
        /// </summary>
        public bool Replace {
            get { return _replace; }
            set { _replace = value; }
        }
        /// <summary>
        /// Specifies the name of the new window. This name can then be used as the target attribute for links and forms.
        /// </summary>
        public string Target {
            // Write-only alias: setting Target sets Name.
            set { Name = value; }
        }
        #endregion
        #region Associated With
        /// <summary>
        /// Returns the Javascript window.open statement.
        /// </summary>
        public string Script {
            get {
                // The script is rebuilt on every read, so it always reflects the current property
                // values.
                GetScript(_navigateUrl, _link);
                return _script;
            }
        }
        #endregion
    }
}
