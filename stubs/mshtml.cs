// Stand-in for Internet Explorer's DOM (mshtml): a plain page of one element, which is its active
// element and the element at every point, with an optional selected text.
namespace mshtml
{
	public interface IHTMLElement
	{
		bool isTextEdit { get; }
		string innerText { get; set; }
	}

	/// <summary>An element that is not editable.</summary>
	public class HTMLDivElementClass : IHTMLElement
	{
		public virtual bool isTextEdit { get { return false; } }
		public string innerText { get; set; }
	}

	/// <summary>An editable element whose text is its innerText.</summary>
	public class HTMLTextAreaElementClass : HTMLDivElementClass
	{
		public override bool isTextEdit { get { return true; } }
	}

	/// <summary>An editable element whose text is its value.</summary>
	public class HTMLInputElementClass : HTMLTextAreaElementClass
	{
		public string value { get; set; }
	}

	public interface IHTMLTxtRange
	{
		/// <summary>The selected text; null when nothing is selected.</summary>
		string text { get; set; }
	}

	public interface IHTMLSelectionObject
	{
		object createRange();
	}

	public interface DispHTMLDocument
	{
		object selection { get; }
	}

	/// <summary>The page; it is also its own selection and the text range of that selection.</summary>
	public class HTMLDocument : DispHTMLDocument, IHTMLSelectionObject, IHTMLTxtRange
	{
		public HTMLDocument(IHTMLElement element, string selectedText)
		{
			activeElement = element;
			text = selectedText;
		}

		public IHTMLElement activeElement { get; private set; }
		public object selection { get { return this; } }
		public string text { get; set; }

		public IHTMLElement elementFromPoint(int x, int y)
		{
			return activeElement;
		}

		public object createRange()
		{
			return this;
		}
	}
}
