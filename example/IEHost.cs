// The browser's part, played for the add-in: registers it, or loads it into a page of one element,
// opens a menu, clicks a command and runs the add-in's windows.
//   IEHost.exe register | unregister
//   IEHost.exe context|tools N input|textarea|text "page text" ["selected text"]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AddinExpress.IE;
using Microsoft.Win32;
using MyIEAddon2;

public static class IEHost
{
	[STAThread]
	static int Main(string[] args)
	{
		if (args[0] == "register" || args[0] == "unregister")
		{
			if (args[0] == "register") IEModulua.RegisterIEModule(typeof(IEModulua));
			else IEModulua.UnregisterIEModule(typeof(IEModulua));
			bool dago = Registry.CurrentUser.OpenSubKey(ADXIEModule.BHOKey(typeof(IEModulua))) != null;
			Console.WriteLine("Browser helper object key " + (dago ? "is there" : "is not there"));
			return 0;
		}
		mshtml.IHTMLElement elementua = ElementuaSortu(args[2], args[3]);
		List<ADXIEItem> komandoak = MenuaIreki(Kargatu(elementua, args.Length > 4 ? args[4] : null), args[0]);
		for (int i = 0; i < komandoak.Count; i++)
		{
			Console.WriteLine((i + 1) + ". " + komandoak[i].Caption + (komandoak[i].Enabled ? "" : " (disabled)"));
		}
		ADXIEItem komandoa = komandoak[int.Parse(args[1]) - 1];
		if (komandoa.Enabled)
		{
			komandoa.Click();
			while (Application.OpenForms.Count > 0)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}
		Console.WriteLine("Text: " + Testua(elementua));
		return 0;
	}

	/// <summary>An element of the given kind holding the text.</summary>
	public static mshtml.IHTMLElement ElementuaSortu(string mota, string testua)
	{
		if (mota == "input") return new mshtml.HTMLInputElementClass { value = testua };
		if (mota == "textarea") return new mshtml.HTMLTextAreaElementClass { innerText = testua };
		return new mshtml.HTMLDivElementClass { innerText = testua };
	}

	public static string Testua(mshtml.IHTMLElement elementua)
	{
		return elementua is mshtml.HTMLInputElementClass ? ((mshtml.HTMLInputElementClass)elementua).value : elementua.innerText;
	}

	/// <summary>Loads the add-in into a browser that shows a page of the element.</summary>
	public static IEModulua Kargatu(mshtml.IHTMLElement elementua, string hautatua)
	{
		IEModulua modulua = new IEModulua();
		modulua.IEObj = new Interop.SHDocVw.WebBrowser { Document = new mshtml.HTMLDocument(elementua, hautatua) };
		return modulua;
	}

	/// <summary>Opens the context menu on the element, or the Tools menu, and gives its commands.</summary>
	public static List<ADXIEItem> MenuaIreki(IEModulua modulua, string menua)
	{
		if (menua == "context")
		{
			List<ADXIEItem> komandoak = modulua.ContextMenu.OfType<ADXIEItem>().ToList();
			komandoak.ForEach(komandoa => komandoa.CreateMenuItem(new Point(10, 10)));
			return komandoak;
		}
		ADXIEMainMenuItem tools = modulua.GetContainer().Components.OfType<ADXIEMainMenuItem>().First(m => m.BuiltInMenu == ADXIEBuiltInMenus.iemmTools);
		tools.CreateMenuItem(Point.Empty);
		return tools.Items.OfType<ADXIEItem>().ToList();
	}
}
