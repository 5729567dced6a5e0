// Stand-in for Internet Explorer's DOM (mshtml): a plain page of one element, which is its active
// element and the element at every point, with an optional selected text: the first place in the
// element's text where that text stands.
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

	/// <summary>The page; it is also its own selection and the text range of that selection.</summary>
	public class HTMLDocument : IHTMLSelectionObject, IHTMLTxtRange
	{
		string selectedText;

		public HTMLDocument(IHTMLElement element, string selectedText)
		{
			activeElement = element;
			this.selectedText = selectedText;
		}

		public IHTMLElement activeElement { get; private set; }
		public IHTMLSelectionObject selection { get { return this; } }

		/// <summary>Setting it puts the new text in place of the selection in the element's text.</summary>
		public string text
		{
			get { return selectedText; }
			set
			{
				HTMLInputElementClass input = activeElement as HTMLInputElementClass;
				string elementText = input != null ? input.value : activeElement.innerText;
				int start = elementText.IndexOf(selectedText);
				elementText = elementText.Remove(start, selectedText.Length).Insert(start, value);
				if (input != null) input.value = elementText; else activeElement.innerText = elementText;
				selectedText = value;
			}
		}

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
