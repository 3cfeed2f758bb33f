using System.IO;
using System.Web;
namespace FenviTec.Common.Web {
	/// <summary>
	/// Provides methods for accessing Web server data.
	/// </summary>
	public class HttpServerUtilityHelper {
		#region Methods
		/// <summary>
		/// Returns an absolute path based on whether IsDebuggingEnabled requires a relative path and whether the app path is known.<br/>
		/// When debugging is enabled, the WebDev.WebServer is used and paths can be accessed using relative URLS (i.e. ~/images/img.gif).<br/>
		/// When debugging is not enabled, the path must be absolute. If the app path is known, it is combined with the path to create the path.
		/// </summary>
		/// <param name="appPath">The application domain app path.</param>
		/// <param name="path">The path to convert into an absolute path.</param>
		/// <returns>Absolute path based on the given paths.</returns>
		public static string MapPath(string appPath, string path) {
			// With a request and debugging off, the path is resolved under the site root and
			// appPath is ignored. Without a request, or with debugging on, Path.Combine is used,
			// which returns path unchanged when it is rooted. For example, "C:\site" and
			// "img\a.gif" give "C:\site\img\a.gif".
			if (HttpContext.Current != null && !HttpContext.Current.IsDebuggingEnabled) {
				path = HttpContext.Current.Server.MapPath(Path.Combine("~", path));
			} else {
				path = Path.Combine(appPath, path);
			}
			return path;
		}
		#endregion
	}
}
