// Stand-in for Internet Explorer's browser object (Interop.SHDocVw): only the document it shows.
namespace Interop.SHDocVw
{
	public class WebBrowser
	{
		public object Document { get; set; }
	}
}
