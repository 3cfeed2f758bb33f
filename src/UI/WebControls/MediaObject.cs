using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace FenviTec.Common.Web.UI.WebControls {
    /// <summary>
    /// Represents an html object used to play internet media files.
    /// </summary>
    [ToolboxData("<{0}:MediaObject runat=server />")]
    public class MediaObject : WebControl {
        #region Constants
        /// <summary>
        /// This entry supplies any class id, codebase or plugins page still empty when the control
        /// renders.
        /// </summary>
        const string DefaultPlayerName = "WindowsMedia";
        const string ClassIdKey = "classid";
        const string CodebaseKey = "codebase";
        const string PluginsPageKey = "pluginspage";
        const string MinHeightKey = "minheight";
        const string DefaultMimeType = "audio/x-mpeg";
        /// <summary>
        /// The page must define this client function, because Javascript mode renders only a call
        /// to it.
        /// </summary>
        const string JsFunctionName = "QT_WriteOBJECT";
        #endregion
        #region Fields
        private string _classId;
        private string _codebase;
        private string _fileUrl;
        private Unit _height;
        private string _mimeType;
        private string _pluginsPage;
        /// <summary>
        /// Keys are extensions without the dot. The default comparer is case-sensitive, so "MP3"
        /// finds no entry.
        /// </summary>
        private readonly Dictionary<string, string> _fileExtensionMimeTypes = new Dictionary<string, string>{
                {"au", "audio/basic"},
                {"wav", "audio/wav"},
                {"ra", "audio/x-pn-realaudio"},
                {"mp3", "audio/x-mpeg"},
                {"wma", "audio/x-ms-wma"}
            };
        /// <summary>
        /// Player names map to their object settings. Every entry carries all four keys, which the
        /// Player setter and Render read directly. The minimum height is kept as text and parsed by
        /// Player.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> _players = new Dictionary<string, Dictionary<string, string>> {
                   {
                       "Quicktime", new Dictionary<string, string> { 
                           {ClassIdKey,"clsid:02BF25D5-8C17-4B23-BC80-D3488ABDDC6B"}, 
                           {CodebaseKey,"http://www.apple.com/qtactivex/qtplugin.cab"},
                           {PluginsPageKey,"http://www.apple.com/quicktime/download/"},
                           {MinHeightKey,"16"}
                       }
                   },
                   {
                       DefaultPlayerName, new Dictionary<string, string> {
                           {ClassIdKey,"6BF52A52-394A-11d3-B153-00C04F79FAA6"},
                           {CodebaseKey,"http://activex.microsoft.com/activex/controls/mplayer/en/ nsmp2inf.cab"},
                           {PluginsPageKey,"http://www.microsoft.com/windows/windowsmedia/download/"},
                           {MinHeightKey,"26"}
                       }
                   },
                   {
                       "RealAudio", new Dictionary<string, string> {
                           {ClassIdKey,"clsid:CFCDAA03-8BE4-11CF-B84B-0020AFBBCCFA"},
                           {CodebaseKey,string.Empty},
                           {PluginsPageKey,"http://software-download.real.com"},
                           {MinHeightKey,"25"}
                       }
                   },
                   {
                       "FlashShockwave", new Dictionary<string, string> {
                           {ClassIdKey,"clsid:D27CDB6E-AE6D-11cf-96B8-444553540000"},
                           {CodebaseKey,"http://download.macromedia.com/pub/shockwave/cabs/flash/ swflash.cab"},
                           {PluginsPageKey,"http://get.adobe.com/flashplayer/"},
                           {MinHeightKey,"25"}
                       }
                   }
                };
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the MediaObject class.
        /// </summary>
        public MediaObject() : base(HtmlTextWriterTag.Object.ToString().ToLower()) { }
        #endregion
        /// <summary>
        /// Renders the media object, or the script that writes it, when the media file exists.
        /// </summary>
        /// <param name="writer">The System.Web.UI.HtmlTextWriter object that receives the server control content.</param>
        protected override void Render(HtmlTextWriter writer) {
            // If the mapped file does not exist, nothing is written, not even the object tag. This
            // needs a current HttpContext, and FileUrl must be a path that Server.MapPath accepts.
            if (!File.Exists(HttpContext.Current.Server.MapPath(FileUrl)))
                return;

            //set the player values
            if (string.IsNullOrEmpty(ClassId))
                ClassId = _players[DefaultPlayerName][ClassIdKey];
            // Each empty value falls back on its own and is stored back into its property, so
            // later renders reuse it.
            if (string.IsNullOrEmpty(Codebase))
                Codebase = _players[DefaultPlayerName][CodebaseKey];
            if (string.IsNullOrEmpty(PluginsPage))
                PluginsPage = _players[DefaultPlayerName][PluginsPageKey];
            // This covers an extension with no entry in the MIME table.
            if (string.IsNullOrEmpty(MimeType))
                MimeType = DefaultMimeType;

            // Clearing the children leaves the script as the only content inside the object tag
            // written by base.Render.
            if (Javascript) {
                Controls.Clear();
                var jsTag = new HtmlGenericControl(HtmlTextWriterTag.Script.ToString().ToLower());
                jsTag.Attributes.Add("language", "JavaScript");
                jsTag.Attributes.Add("type", "text/javascript");
                // Example:
                // QT_WriteOBJECT('/media/a.mp3','200','26','','emb#pluginspage','…','autoplay','false','controller','true').
                // Unit values are written as bare numbers, and an unset ActiveXVersion gives ''.
                var js = new StringBuilder(JsFunctionName);
                js.Append("(");
                //file url
                js.AppendFormat("'{0}'", FileUrl);
                //width
                js.AppendFormat(",'{0}'", Width.Value);
                //height
                js.AppendFormat(",'{0}'", Height.Value);
                //required activex version
                js.AppendFormat(",'{0}'", ActiveXVersion);
                //plugins page
                js.AppendFormat(",'emb#pluginspage','{0}'", PluginsPage);
                //autoplay
                js.AppendFormat(",'autoplay','{0}'", AutoPlay.ToString().ToLower());
                //controller
                js.AppendFormat(",'controller','{0}'", Controller.ToString().ToLower());
                js.Append(")");

                // Script content is not HTML-decoded by the browser, so it is written as is.
                jsTag.InnerHtml = js.ToString();
                Controls.Add(jsTag);
            } else {
                // The outer object uses classid and codebase. The nested object built below uses
                // only type and data. A browser that cannot create an object renders its content
                // instead, so the embed and then the link serve as further fallbacks.
                Attributes.Add(ClassIdKey, ClassId);
                Attributes.Add(CodebaseKey, Codebase);
                Attributes.Add("width", Width.Value.ToString());
                Attributes.Add("height", Height.Value.ToString());
                Attributes.Add("type", MimeType);
                Attributes.Add("data", FileUrl);

                var htmlControl = new HtmlGenericControl(HtmlTextWriterTag.Param.ToString().ToLower());
                htmlControl.Attributes.Add("name", "src");
                htmlControl.Attributes.Add("value", FileUrl);
                Controls.Add(htmlControl);
                htmlControl = new HtmlGenericControl(HtmlTextWriterTag.Param.ToString().ToLower());
                htmlControl.Attributes.Add("name", "controller");
                htmlControl.Attributes.Add("value", Controller.ToString().ToLower());
                Controls.Add(htmlControl);
                htmlControl = new HtmlGenericControl(HtmlTextWriterTag.Param.ToString().ToLower());
                htmlControl.Attributes.Add("name", "autoplay");
                htmlControl.Attributes.Add("value", AutoPlay.ToString().ToLower());
                Controls.Add(htmlControl);
                htmlControl = new HtmlGenericControl(HtmlTextWriterTag.Param.ToString().ToLower());
                htmlControl.Attributes.Add("name", "autostart");
                // The same AutoPlay setting is written twice, as true/false under autoplay and as
                // 1/0 under autostart.
                htmlControl.Attributes.Add("value", AutoPlay ? "1" : "0");
                Controls.Add(htmlControl);
                htmlControl = new HtmlGenericControl(HtmlTextWriterTag.Param.ToString().ToLower());
                htmlControl.Attributes.Add("name", PluginsPageKey);
                htmlControl.Attributes.Add("value", PluginsPage.ToLower());
                Controls.Add(htmlControl);

                var htmlObject = new HtmlGenericControl(HtmlTextWriterTag.Object.ToString().ToLower());
                htmlObject.Attributes.Add("type", MimeType);
                htmlObject.Attributes.Add("data", FileUrl);
                htmlObject.Attributes.Add("width", Width.Value.ToString());
                htmlObject.Attributes.Add("height", Height.Value.ToString());
                htmlControl = new HtmlGenericControl(HtmlTextWriterTag.Param.ToString().ToLower());
                htmlControl.Attributes.Add("name", "src");
                htmlControl.Attributes.Add("value", FileUrl);
                htmlObject.Controls.Add(htmlControl);
                htmlControl = new HtmlGenericControl(HtmlTextWriterTag.Param.ToString().ToLower());
                htmlControl.Attributes.Add("name", "controller");
                htmlControl.Attributes.Add("value", Controller.ToString().ToLower());
                htmlObject.Controls.Add(htmlControl);
                htmlControl = new HtmlGenericControl(HtmlTextWriterTag.Param.ToString().ToLower());
                htmlControl.Attributes.Add("name", "autoplay");
                htmlControl.Attributes.Add("value", AutoPlay.ToString().ToLower());
                htmlObject.Controls.Add(htmlControl);
                htmlControl = new HtmlGenericControl(HtmlTextWriterTag.Param.ToString().ToLower());
                htmlControl.Attributes.Add("name", "autostart");
                htmlControl.Attributes.Add("value", AutoPlay ? "1" : "0");
                htmlObject.Controls.Add(htmlControl);
                htmlControl = new HtmlGenericControl(HtmlTextWriterTag.Param.ToString().ToLower());
                htmlControl.Attributes.Add("name", "pluginurl");
                htmlControl.Attributes.Add("value", PluginsPage);
                htmlObject.Controls.Add(htmlControl);
                
                Controls.Add(htmlObject);

                var embed = new HtmlGenericControl(HtmlTextWriterTag.Embed.ToString().ToLower());
                embed.Attributes.Add("src", FileUrl);
                embed.Attributes.Add("type", MimeType);
                embed.Attributes.Add("width", Width.Value.ToString());
                embed.Attributes.Add("height", Height.Value.ToString());
                embed.Attributes.Add("autostart", AutoPlay.ToString().ToLower());
                embed.Attributes.Add("controller", Controller.ToString().ToLower());
                embed.Attributes.Add(PluginsPageKey, PluginsPage);
                htmlObject.Controls.Add(embed);

                var link = new HtmlGenericControl(HtmlTextWriterTag.A.ToString().ToLower());
                link.Attributes.Add("href", FileUrl);
                // Without a Title, the file URL is used both as the tooltip and as the link text.
                link.Attributes.Add("title", string.IsNullOrEmpty(Title) ? FileUrl : Title);
                link.InnerText = string.IsNullOrEmpty(Title) ? FileUrl : Title;
                htmlObject.Controls.Add(link);
            }

            // Writes the object tag with the attributes added above and then the child controls.
            base.Render(writer);
        }
        #region Properties
        /// <summary>
        /// Gets or sets the required version of the ActiveX Control.
        /// </summary>
        /// <value>A string that contains the required version of the ActiveX Control.</value>
        public string ActiveXVersion { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to automatically start playing the media file.
        /// </summary>
        /// <value>true if may auto play; otherwise, false.</value>
        public bool AutoPlay { get; set; }
        /// <summary>
        /// Gets or sets the classid (clsid) of the embedded object/plugin per 
        /// webmonkey.wired.com/webmonkey/99/16/index4a.html?tw=multimedia (old), 
        /// webmonkey.wired.com/webmonkey/99/16/index1a.html (old), http://wisc.edu/archived/doit/itmc/web/multi_media/vmc0403.html (old), http://www.baycongroup.com/706javaobjectembed.htm
        /// http://kb.adobe.com/selfservice/viewContent.do?externalId=tn_4150
        /// </summary>
        public string ClassId {
            get { return _classId; }
            set { _classId = value; }
        }
        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>A string value that indicates the URL.</value>
        public string Codebase {
            get { return _codebase; }
            set { _codebase = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether to show the controller.
        /// </summary>
        /// <value>true if show controller; otherwise, false.</value>
        public bool Controller { get; set; }
        /// <summary>
        /// Gets or sets the file URL.
        /// </summary>
        /// <value>A string value that indicates the URL of the media file.</value>
        public string FileUrl {
            get { return _fileUrl; }
            set {
                _fileUrl = value;
                if (!string.IsNullOrEmpty(_mimeType))
                    return;
                // The MIME type is derived only while none is set, so an explicit MimeType always
                // wins. "/a/song.mp3" gives "mp3" and audio/x-mpeg. An unknown extension, or one
                // followed by a query string such as ".mp3?x=1", leaves it empty, and Render then
                // falls back.
                var ext = Path.GetExtension(_fileUrl).TrimStart('.');
                if (_fileExtensionMimeTypes.ContainsKey(ext))
                    _mimeType = _fileExtensionMimeTypes[ext];
            }
        }
        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>The height.</value>
        public override Unit Height {
            // Unlike Width, this value lives in a plain field. It is not kept in view state and is
            // written only through the height attributes built in Render. Left unset, it renders
            // as height="0".
            get { return _height; }
            set { _height = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether to use the Javascript methods.
        /// </summary>
        /// <value>true if use the Javascript methods; otherwise, false.</value>
        public bool Javascript { get; set; }
        /// <summary>
        /// Sets the player.
        /// </summary>
        /// <value>The player.</value>
        public string Player {
            set {
                // Unknown names are ignored, and the lookup is case-sensitive.
                if (!_players.ContainsKey(value))
                    return;
                _classId = _players[value][ClassIdKey];
                _codebase = _players[value][CodebaseKey];
                _pluginsPage = _players[value][PluginsPageKey];
                // This overwrites Height with the player's minimum height in pixels, for example
                // 16 for "Quicktime". Set Height after Player to keep your own value.
                _height = int.Parse(_players[value][MinHeightKey]);
            }
        }
        /// <summary>
        /// Gets or sets the MIME type.
        /// </summary>
        /// <value>The MIME type.</value>
        public string MimeType {
            get { return _mimeType; }
            set { _mimeType = value; }
        }
        /// <summary>
        /// Gets or sets the plugins page.
        /// </summary>
        /// <value>The plugins page.</value>
        public string PluginsPage {
            get { return _pluginsPage; }
            set { _pluginsPage = value; }
        }
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }
        #endregion
    }
}
