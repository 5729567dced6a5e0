// Stand-in for Add-in Express's IE module framework (AddinExpress.IE): the module, its menu items and
// their events. The browser's part (opening a menu, clicking a command) is played by the public
// methods CreateMenuItem and Click, which raise the events as the browser would.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;

namespace AddinExpress.IE
{
	public delegate void ADXIEMenuItemClick_EventHandler(object sender, object eventObj);
	public delegate void ADXIECreateMenuItem_EventHandler(object sender, ADXIECreateMenuItemEventArgs e);

	public enum ADXIEBuiltInMenus { iemmNone, iemmTools }

	public class ADXIECreateMenuItemEventArgs : EventArgs
	{
		public ADXIECreateMenuItemEventArgs(Point menuLocation)
		{
			MenuLocation = menuLocation;
		}

		public Point MenuLocation { get; private set; }
	}

	/// <summary>A menu item with a caption, raised events and sub-items.</summary>
	public class ADXIEItem : Component
	{
		public ADXIEItem(IContainer container)
		{
			container.Add(this);
			Enabled = true;
			Items = new List<Component>();
		}

		public string Caption { get; set; }
		public bool Enabled { get; set; }
		public List<Component> Items { get; private set; }
		public event ADXIEMenuItemClick_EventHandler OnClick;
		public event ADXIECreateMenuItem_EventHandler OnCreateMenuItem;

		/// <summary>The browser opens the menu that holds this item at the given point.</summary>
		public void CreateMenuItem(Point menuLocation)
		{
			if (OnCreateMenuItem != null) OnCreateMenuItem(this, new ADXIECreateMenuItemEventArgs(menuLocation));
		}

		/// <summary>The user clicks this command.</summary>
		public void Click()
		{
			if (OnClick != null) OnClick(this, null);
		}
	}

	public class ADXIEContextMenuCommandItem : ADXIEItem
	{
		public ADXIEContextMenuCommandItem(IContainer container) : base(container) { }
	}

	public class ADXIEMenuItem : ADXIEItem
	{
		public ADXIEMenuItem(IContainer container) : base(container) { }
	}

	public class ADXIEMainMenu : ADXIEItem
	{
		public ADXIEMainMenu(IContainer container) : base(container) { }
	}

	public class ADXIEMainMenuItem : ADXIEItem
	{
		public ADXIEMainMenuItem(IContainer container) : base(container) { }
		public ADXIEBuiltInMenus BuiltInMenu { get; set; }
	}

	public class ADXIEContextMenuSeparatorItem : Component
	{
		public ADXIEContextMenuSeparatorItem(IContainer container) { container.Add(this); }
	}

	public class ADXIESeparatorMenuItem : Component
	{
		public ADXIESeparatorMenuItem(IContainer container) { container.Add(this); }
	}

	public class ADXIEModule : Component
	{
		/// <summary>The browser helper object's key of a module type, under HKEY_CURRENT_USER.</summary>
		public static string BHOKey(Type t)
		{
			return @"Software\Microsoft\Windows\CurrentVersion\Explorer\Browser Helper Objects\" + t.GUID.ToString("B").ToUpper();
		}

		public ADXIEModule()
		{
			ContextMenu = new List<Component>();
		}

		public List<Component> ContextMenu { get; private set; }
		public string ModuleName { get; set; }
		/// <summary>The browser, set by the host that loads the module.</summary>
		public object IEObj { get; set; }

		public object HTMLDocumentObj
		{
			get { return IEObj is Interop.SHDocVw.WebBrowser ? ((Interop.SHDocVw.WebBrowser)IEObj).Document : null; }
		}

		public virtual IContainer GetContainer()
		{
			return null;
		}

		public static void RegisterIEModuleInternal(Type t)
		{
			Registry.CurrentUser.CreateSubKey(BHOKey(t)).Close();
		}

		public static void UnregisterIEModuleInternal(Type t)
		{
			Registry.CurrentUser.DeleteSubKeyTree(BHOKey(t), false);
		}

		public class ADXIEContextMenuCommandDispatcher { }
		public class ADXIECommandDispatcher { }
	}
}
