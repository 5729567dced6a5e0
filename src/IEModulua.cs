/*
 * Adds a spell-checking layer to Internet Explorer, built on one shared Hunspell instance loaded
 * from the eu_ES dictionaries plus an extra dictionary file. It puts "XUXENekin zuzendu" and
 * "XUXEN Aukerak" entries in the page context menu and under the Tools menu. When a menu is built,
 * its create handler records the target element in the static elem. The context-menu create
 * handler also splits that element's text into the static banaturik, which the matching click
 * handler then reads, so the create event must run before the click. Each check walks the words in
 * order and stops at the first one Hunspell rejects, handing Form1 that word, the element, its
 * position and Hunspell's suggestions. The options entries open Form2.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using AddinExpress.IE;
using System;
using System.Collections.Generic;
using NHunspell;



namespace MyIEAddon2
{

	/// <summary>
	///   Add-in Express IE Module  for Internet Explorer
	/// </summary>
	[Guid("8FB48CF6-94D8-4C49-939D-22CC67A3F035"),
	ComVisible(true)]
	public class IEModulua : ADXIEModule
	{
		/// <summary>
		/// Words of the text being checked, filled by the menu handlers. The array is static, so
		/// every module instance shares it, and the context-menu click handler reads whatever the
		/// last create event left here.
		/// </summary>
		static string[] banaturik;
		string hitzGarbia;
		/// <summary>
		/// Element whose text is being checked. It is set by whichever create or click handler ran
		/// last and is passed to Form1 with each word.
		/// </summary>
		static mshtml.IHTMLElement elem;
		
		private ADXIEContextMenuCommandItem XUXENAukerak;
		private ADXIEContextMenuSeparatorItem Banatzailea;
		private ADXIEContextMenuCommandItem LerroBerria;
		/// <summary>
		/// Static, so each call of the parameterless constructor replaces the checker used by every
		/// instance.
		/// </summary>
		public static NHunspell.Hunspell hunspell;
		static string aff, dic;
		private ADXIEMainMenu MenuNagusia;
		private ADXIEMainMenuItem adxieMainMenuNagusia;
		private ADXIESeparatorMenuItem banatzaileaTools;
		private ADXIEMenuItem XUXENekinzuzenduTools;
		private ADXIEMenuItem xuxenAukerakTools;
		/// <summary>
		/// Full path of the extra dictionary file, which is added to the checker at load time and
		/// again before each context-menu check.
		/// </summary>
		public static string erabil;

		#region Add-in Express automatic code
		//Required by Add-in Express - do not modify
		//the methods within this region

		public IEModulua()
		{
			InitializeComponent();
			aff = AppDomain.CurrentDomain.BaseDirectory + "/eu_ES.aff";
			dic = AppDomain.CurrentDomain.BaseDirectory + "/eu_ES.dic";
			erabil = AppDomain.CurrentDomain.BaseDirectory + "/data/eu_erabil.dic";
			// Only this constructor loads the dictionaries. It runs after InitializeComponent, so
			// the menus exist even if the dictionary files cannot be loaded.
			hunspell = new NHunspell.Hunspell(aff, dic);
			hunspell.Add_dic(erabil);

		}
		/// <summary>
		/// This overload does not touch the static checker or the dictionary paths, so they keep
		/// whatever an earlier parameterless construction set.
		/// </summary>
		public IEModulua(System.ComponentModel.IContainer container)
		{
			// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();
		}

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.Banatzailea = new ADXIEContextMenuSeparatorItem(this.components);
			this.LerroBerria = new ADXIEContextMenuCommandItem(this.components);
			this.XUXENAukerak = new ADXIEContextMenuCommandItem(this.components);
			this.MenuNagusia = new ADXIEMainMenu(this.components);
			this.adxieMainMenuNagusia = new ADXIEMainMenuItem(this.components);
			this.banatzaileaTools = new ADXIESeparatorMenuItem(this.components);
			this.XUXENekinzuzenduTools = new ADXIEMenuItem(this.components);
			this.xuxenAukerakTools = new ADXIEMenuItem(this.components);
			//
			// LerroBerria
			//
			this.LerroBerria.Caption = "XUXENekin zuzendu";
			this.LerroBerria.OnCreateMenuItem += new AddinExpress.IE.ADXIECreateMenuItem_EventHandler(this.LerroBerria_OnCreateMenuItem);
			this.LerroBerria.OnClick += new AddinExpress.IE.ADXIEMenuItemClick_EventHandler(this.LerroBerria_OnClick);
			//
			// XUXENAukerak
			//
			this.XUXENAukerak.Caption = "XUXEN Aukerak";
			this.XUXENAukerak.OnClick += new AddinExpress.IE.ADXIEMenuItemClick_EventHandler(this.XUXENAukerak_OnClick);
			//
			// MenuNagusia
			//
			this.MenuNagusia.Items.Add(this.adxieMainMenuNagusia);
			//
			// adxieMainMenuNagusia
			//
			this.adxieMainMenuNagusia.BuiltInMenu = AddinExpress.IE.ADXIEBuiltInMenus.iemmTools;
			this.adxieMainMenuNagusia.Items.Add(this.banatzaileaTools);
			this.adxieMainMenuNagusia.Items.Add(this.XUXENekinzuzenduTools);
			this.adxieMainMenuNagusia.Items.Add(this.xuxenAukerakTools);
			this.adxieMainMenuNagusia.OnCreateMenuItem += new AddinExpress.IE.ADXIECreateMenuItem_EventHandler(this.adxieMainMenuNagusia_OnCreateMenuItem);
			//
			// XUXENekinzuzenduTools
			//
			this.XUXENekinzuzenduTools.Caption = "XUXENekin zuzendu";
			this.XUXENekinzuzenduTools.OnClick += new AddinExpress.IE.ADXIEMenuItemClick_EventHandler(this.XUXENekinzuzenduTools_OnClick);
			//
			// xuxenAukerakTools
			//
			this.xuxenAukerakTools.Caption = "XUXEN Aukerak";
			this.xuxenAukerakTools.OnClick += new AddinExpress.IE.ADXIEMenuItemClick_EventHandler(this.xuxenAukerakTools_OnClick);

			//
			// ADXIEModule
			//
			this.ContextMenu.Add(this.Banatzailea);
			this.ContextMenu.Add(this.LerroBerria);
			this.ContextMenu.Add(this.XUXENAukerak);

			this.ModuleName = "XUXENIE";

		}

		public override System.ComponentModel.IContainer GetContainer()
		{
			// Creates an empty container when none exists yet, so callers never receive null.
			if (components == null)
			{
				components = new System.ComponentModel.Container();
			}
			return components;
		}
		#endregion

		/// <summary>
		///   This function registers the module as a browser helper
		///   object for Microsoft Internet Explorer
		/// </summary>
		[ComRegisterFunction]
		public static void RegisterIEModule(Type t)
		{
			// Runs when the assembly is registered for COM, which is what makes Internet Explorer
			// load the module.
			ADXIEModule.RegisterIEModuleInternal(t);
		}

		/// <summary>
		///   This function unregisters the module as a browser helper
		///   object for Microsoft Internet Explorer
		/// </summary>
		[ComUnregisterFunction]
		public static void UnregisterIEModule(Type t)
		{
			ADXIEModule.UnregisterIEModuleInternal(t);
		}

		#region Auto Dispatchers
		/// <summary>
		///   The dispatcher class for the module's context menu commands
		/// </summary> 
		[ComVisible(true)]
		public class IECustomContextMenuCommands : ADXIEModule.ADXIEContextMenuCommandDispatcher { }

		/// <summary>
		///   The dispatcher class for the module's UI commands
		/// </summary> 
		[ComVisible(true)]
		public class IECustomCommands : ADXIEModule.ADXIECommandDispatcher { }
		#endregion

		/// <summary>
		///   Runtime instance of the Internet Explorer
		/// </summary>
		public Interop.SHDocVw.WebBrowser IEApp
		{
			// The as cast yields null when the host object is not a WebBrowser, and the handlers
			// below then throw into their catch blocks.
			get { return base.IEObj as Interop.SHDocVw.WebBrowser; }
		}

		/// <summary>
		///   Active HTML document
		/// </summary>
		public mshtml.HTMLDocument HTMLDocument
		{
			get { return base.HTMLDocumentObj as mshtml.HTMLDocument; }
		}

		/// <summary>
		///   The click handler method for the module's context menu command
		///   LerroBerria
		/// </summary>     
		private void LerroBerria_OnClick(object sender, object eventObj)
		{
			try
			{
				int indizea = 0;
				bool itzuli = true;
				bool hutsaBada=false;
	
				string hitza;
				
				mshtml.HTMLDocument htmlDoc = IEApp.Document as mshtml.HTMLDocument;
				mshtml.IHTMLSelectionObject selected = htmlDoc.selection;
				mshtml.IHTMLTxtRange range = (mshtml.IHTMLTxtRange)selected.createRange();


				// Only this handler re-adds the extra dictionary before checking. The Tools-menu
				// handler relies on the copy added in the constructor.
				hunspell.Add_dic(erabil);
				Form1 frm = new Form1();
				// A null range text means nothing is selected. Form1 is then told it works on the
				// whole text; otherwise it gets the selection range.
				if (range.text == null)
				{
					MessageBox.Show("Ez duzu hitzik aukeratu, beraz testu osoa tratatuko da", "Mezua", MessageBoxButtons.OK, MessageBoxIcon.Information);
					frm.textuOsoaDa(true);
				}
				else {
					frm.rangeaPasa(range);
					frm.textuOsoaDa(false);
				}
				frm.esaldiaPasa(banaturik);
				banaturik[indizea] = banaturik[indizea].Replace("\n", "").Replace("\r", "");

				// Skips leading empty entries left by adjacent separators. If every entry is
				// empty, the index runs past the end, and the exception lands in the catch below,
				// which shows the nothing-to-correct message.
				while ((indizea < banaturik.Length) && (banaturik[indizea].Equals("") || banaturik[indizea].Contains("\n\r")))
				{
					indizea++;
					banaturik[indizea] = banaturik[indizea].Replace("\n", "").Replace("\r", "");
				}
				hitza = banaturik[indizea].Trim();
				char[] moztekoIkurrak = new char[] { '(' , ')', '!', '?', '¿', '¡', ',', '.', ':', ';', '/', '*', '\"', '+', '<', '>', ' ','\n','\r' };
				hitzGarbia = hitza.TrimEnd(moztekoIkurrak);

				frm.setString(hitzGarbia);
				frm.elementuaPasa(elem);
				// The index handed to Form1 always points one past the word just set, that is, at
				// the next word to examine.
				indizea++;
				frm.BanaturikIndizeaPasa(indizea);
				itzuli = hunspell.Spell(hitzGarbia);

				// Worked case: "Kaixo, mundua." splits into ["Kaixo", "", "mundua", ""]. Checking
				// "Kaixo" leaves the index at 1, which is skipped as empty, so "mundua" is checked
				// and the index becomes 3. That entry is skipped too, the index reaches 4, equal
				// to the length, and the text is reported correct.
				while (itzuli)
				{
					while ((indizea < banaturik.Length) && (banaturik[indizea].Equals("")))
					{
						indizea++;
					}
					if (indizea >= banaturik.Length)
					{
						MessageBox.Show("Testua zuzena da", "Mezua", MessageBoxButtons.OK, MessageBoxIcon.Information);
						frm.Dispose();
						itzuli = false;
						hutsaBada = true;
					}
					else {
						hitza = banaturik[indizea].Trim();
						hitzGarbia = hitza.TrimEnd(moztekoIkurrak);
						frm.setString(hitzGarbia);
						frm.elementuaPasa(elem);
						indizea++;
						frm.BanaturikIndizeaPasa(indizea);
						itzuli = hunspell.Spell(hitzGarbia);
					}
					
					
				}
				// hutsaBada is set only when every word was correct; otherwise hitza still
				// holds the untrimmed form of the failing word, and that is what Suggest receives.
				if (!hutsaBada)
				{
					// Reached only when a word failed. The form is shown with that word already
					// set and then receives the suggestions.
					frm.Show();
					List<string> suggestions = hunspell.Suggest(hitza);

					bool first = true;
					foreach (string word in suggestions)
					{
						if (first)
						{
							// The first suggestion also becomes the proposed replacement. Every
							// suggestion, including the first, is then added to the list along
							// with the document and range.
							frm.setProposamena(word);
						}
						frm.gehituProposamenak(word,htmlDoc,range);
						first = false;
					}
				}
				
				
				
		   }
		   catch (Exception)
		   {
				// Any failure ends here, from a missing document or selection to an index overrun
				// or a null word array, and each is reported as nothing to correct.
				MessageBox.Show("Ez dago ezer zuzentzeko", "Mezua", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		   }
	   }

		

		/// <summary>
		/// Runs while the context menu is being built. It enables the check entry only for an
		/// editable element under the cursor, and for such an element it prepares banaturik for the
		/// click handler.
		/// </summary>
		private void LerroBerria_OnCreateMenuItem(object sender, ADXIECreateMenuItemEventArgs e)
		{
            try
            {
				mshtml.HTMLDocument htmlDoc = IEApp.Document as mshtml.HTMLDocument;
				// Uses the menu's screen location to find the clicked element, rather than the
				// focused one as the Tools-menu handlers do.
				mshtml.IHTMLElement mshtmlElement = htmlDoc.elementFromPoint(e.MenuLocation.X, e.MenuLocation.Y);
				elem = mshtmlElement;
				
				mshtml.IHTMLSelectionObject selected = htmlDoc.selection;
				mshtml.IHTMLTxtRange range = (mshtml.IHTMLTxtRange)selected.createRange();
				if (mshtmlElement.isTextEdit)
				{
					LerroBerria.Enabled = true;
					if (range.text == null)
					{
						string bilduTestua = "";
						// Input elements expose their text through value rather than innerText.
						// The runtime class name decides which source is read.
						if (elem.GetType().ToString().Equals("mshtml.HTMLInputElementClass"))
						{
							mshtml.HTMLInputElementClass inputElem = (mshtml.HTMLInputElementClass)mshtmlElement;
							bilduTestua = inputElem.value;
						}
						else {
							
							bilduTestua = mshtmlElement.innerText;
						}
						// Splits on spaces and punctuation, so each separator yields a boundary
						// and consecutive separators yield empty entries. Those empty entries are
						// skipped later during checking.
						banaturik = bilduTestua.Split(" ,:ºª·¬.?¿()[]{}!¡_-*;<>/%\"&=+€@$|\n\r".ToCharArray());
				
					}
					else
					{
						banaturik = range.text.Split(" ,:ºª·¬.?¿()[]{}!¡_-*;<>/%\"&=+€@$|\n\r".ToCharArray());
						
					}
					// Strips any remaining line-break characters from every entry before the click
					// handler reads them.
					for (int i = 0; i < banaturik.Length; i++)
					{
						banaturik[i] = banaturik[i].Replace("\n", "").Replace("\r", "");
					}
				}
				else
				{
					// Not editable: the entry is disabled, and banaturik keeps whatever text an
					// earlier create event stored.
					LerroBerria.Enabled = false;
				}	
            }
            catch(Exception)
            {
				LerroBerria.Enabled = false;
            }
		}
		/// <summary>
		/// Not attached to any menu item in InitializeComponent. It repeats the Tools-menu check,
		/// except that for a non-editable element it disables the context-menu entry.
		/// </summary>
		private void XUXENekinZUZENDU_OnClick(object sender,object eventObj)
		{
			try
			{
				mshtml.HTMLDocument htmldoc = IEApp.Document as mshtml.HTMLDocument;
				// This local hides the static elem, which is why the static field is assigned
				// through the class name below.
				mshtml.IHTMLElement elem = htmldoc.activeElement;
				mshtml.IHTMLSelectionObject selected = htmldoc.selection;
				mshtml.IHTMLTxtRange range = (mshtml.IHTMLTxtRange)selected.createRange();
				IEModulua.elem = elem;
				if (elem.isTextEdit)
				{
					if (range.text == null)
					{
						string bilduTestua="";
						if (elem.GetType().ToString().Equals("mshtml.HTMLInputElementClass"))
						{
							mshtml.HTMLInputElementClass inputElem = (mshtml.HTMLInputElementClass)elem;
							bilduTestua = inputElem.value;
						}
						else {
							bilduTestua = elem.innerText;
						}
	
						banaturik = bilduTestua.Split(" ,:ºª·¬.?¿()[]{}!¡_-*;<>/%\"&=+€@$|\n\r".ToCharArray());
						
					}
					else
					{
						banaturik = range.text.Split(" ,:ºª·¬.?¿()[]{}!¡_-*;<>/%\"&=+€@$|\n\r".ToCharArray());
					}
					for (int i = 0; i < banaturik.Length; i++)
					{
						banaturik[i] = banaturik[i].Replace("\n", "").Replace("\r", "");
					}
					
					string hitza;
					int indizea = 0;
					bool itzuli = true;
					bool hutsaBada = false;
					
						Form1 frm = new Form1();
						if (range.text == null)
						{
						   MessageBox.Show("Ez duzu hitzik aukeratu, beraz testu osoa tratatuko da", "Mezua", MessageBoxButtons.OK, MessageBoxIcon.Information);
						   frm.textuOsoaDa(true);
					    }
						else {
							frm.rangeaPasa(range);
						   frm.textuOsoaDa(false);
				        }
						frm.esaldiaPasa(banaturik);

						banaturik[indizea] = banaturik[indizea].Replace("\n", "").Replace("\r", "");

						while ((indizea < banaturik.Length) && (banaturik[indizea].Equals("") || banaturik[indizea].Contains("\n\r")))
						{
							indizea++;
							banaturik[indizea] = banaturik[indizea].Replace("\n", "").Replace("\r", "");
						}
						hitza = banaturik[indizea].Trim();
						char[] moztekoIkurrak = new char[] { '(', ')', '!', '?', '¿', '¡', ',', '.', ':', ';', '/', '*', '\"', '+', '<', '>', ' ', '\n', '\r' };
						hitzGarbia = hitza.TrimEnd(moztekoIkurrak);
					frm.setString(hitzGarbia);
					frm.elementuaPasa(elem);
					indizea++;
					frm.BanaturikIndizeaPasa(indizea);
						itzuli = hunspell.Spell(hitzGarbia);

						while (itzuli)
						{
							while ((indizea < banaturik.Length) && (banaturik[indizea].Equals("")))
							{
								indizea++;
							}
							if (indizea >= banaturik.Length)
							{
								MessageBox.Show("Testua zuzena da", "Mezua", MessageBoxButtons.OK, MessageBoxIcon.Information);
								frm.Dispose();
								itzuli = false;
								hutsaBada = true;
							}
							else
							{
								hitza = banaturik[indizea].Trim();
								hitzGarbia= hitza.TrimEnd(moztekoIkurrak);
						    frm.setString(hitzGarbia);
						    frm.elementuaPasa(elem);
						    indizea++;
						    frm.BanaturikIndizeaPasa(indizea);
								itzuli = hunspell.Spell(hitzGarbia);
							}
						}
						if (!hutsaBada)
						{
							frm.Show();
							List<string> suggestions = hunspell.Suggest(hitza);

							bool first = true;
							foreach (string word in suggestions)
							{
								if (first)
								{
									frm.setProposamena(word);
								}
								frm.gehituProposamenak(word,htmldoc,range);
								first = false;
							}
						}	
				}
				else
				{
					// Disabling happens after the user has already clicked, so the entry stays
					// disabled until a create event enables it again.
					LerroBerria.Enabled = false;
					MessageBox.Show("Ez da editagarria", "Mezua", MessageBoxButtons.OK, MessageBoxIcon.Warning);

				}
			}catch(Exception)
			{
				MessageBox.Show("Ez dago ezer zuzentzeko", "Mezua", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			
		}
		/// <summary>
		/// Not attached to any menu item; XUXENAukerak_OnClick and xuxenAukerakTools_OnClick open
		/// the same options window.
		/// </summary>
		private void XUXENIEAukerak_OnClick(object sender, object eventObj)
		{		
			Form2 frm = new Form2();
			frm.Visible = true;
			frm.Activate();
			frm.Focus();
			frm.Show();
		}

		/// <summary>
		/// Opens a new options window on every click, without reusing an earlier one.
		/// </summary>
		private void XUXENAukerak_OnClick(object sender, object eventObj)
		{
			Form2 frm = new Form2();
			frm.Visible = true;
			frm.Activate();
			frm.Focus();
			frm.Show();
		}
		/// <summary>
		/// Tools-menu check. Unlike the context-menu path, it reads the focused element and splits
		/// its text itself, so it does not depend on banaturik from a create event.
		/// </summary>
		private void XUXENekinzuzenduTools_OnClick(object sender, object eventObj)
		{
			try
			{
				mshtml.HTMLDocument htmldoc = IEApp.Document as mshtml.HTMLDocument;
				// activeElement is the element with focus, so the text checked is that of the
				// field the user last focused.
				mshtml.IHTMLElement elem = htmldoc.activeElement;
				mshtml.IHTMLSelectionObject selected = htmldoc.selection;
				mshtml.IHTMLTxtRange range = (mshtml.IHTMLTxtRange)selected.createRange();
				IEModulua.elem = elem;
				if (elem.isTextEdit)
				{
					if (range.text == null)
					{
						string bilduTestua="";
						if (elem.GetType().ToString().Equals("mshtml.HTMLInputElementClass"))
						{
							mshtml.HTMLInputElementClass inputElem = (mshtml.HTMLInputElementClass)elem;
							bilduTestua = inputElem.value;
						}
						else {
							bilduTestua = elem.innerText;
						}

						banaturik = bilduTestua.Split(" ,:ºª·¬.?¿()[]{}!¡_-*;<>/%\"&=+€@$|\n\r".ToCharArray());
					}
					else
					{
						banaturik = range.text.Split(" ,:ºª·¬.?¿()[]{}!¡_-*;<>/%\"&=+€@$|\n\r".ToCharArray());
					}
					for (int i = 0; i < banaturik.Length; i++)
					{
						banaturik[i] = banaturik[i].Replace("\n", "").Replace("\r", "");
					}

					string hitza;
					int indizea = 0;
					bool itzuli = true;
					bool hutsaBada = false;

					Form1 frm = new Form1();
					
					if (range.text == null)
					{
						MessageBox.Show("Ez duzu hitzik aukeratu, beraz testu osoa tratatuko da", "Mezua", MessageBoxButtons.OK, MessageBoxIcon.Information);
						frm.textuOsoaDa(true);
					}
					else
					{
						frm.rangeaPasa(range);
						frm.textuOsoaDa(false);
					}
					frm.esaldiaPasa(banaturik);
					// From here on, the word walk, the all-correct report and the suggestion
					// handling behave exactly as in LerroBerria_OnClick.
					banaturik[indizea] = banaturik[indizea].Replace("\n", "").Replace("\r", "");
					while ((indizea < banaturik.Length) && (banaturik[indizea].Equals("") || banaturik[indizea].Contains("\n\r")))
					{
						indizea++;
						banaturik[indizea] = banaturik[indizea].Replace("\n", "").Replace("\r", "");
					}
					hitza = banaturik[indizea].Trim();
					char[] moztekoIkurrak = new char[] { '(', ')', '!', '?', '¿', '¡', ',', '.', ':', ';', '/', '*', '\"', '+', '<', '>', ' ', '\n', '\r' };
					hitzGarbia = hitza.TrimEnd(moztekoIkurrak);
					frm.setString(hitzGarbia);
					frm.elementuaPasa(elem);
					indizea++;
					frm.BanaturikIndizeaPasa(indizea);
					itzuli = hunspell.Spell(hitzGarbia);

					while (itzuli)
					{
						while ((indizea < banaturik.Length) && (banaturik[indizea].Equals("")))
						{
							indizea++;
						}
						if (indizea >= banaturik.Length)
						{
							MessageBox.Show("Testua zuzena da", "Mezua", MessageBoxButtons.OK, MessageBoxIcon.Information);
							frm.Dispose();
							itzuli = false;
							hutsaBada = true;
						}
						else
						{
							
							hitza = banaturik[indizea].Trim();
							hitzGarbia = hitza.TrimEnd(moztekoIkurrak);
							frm.setString(hitzGarbia);
							frm.elementuaPasa(elem);
							indizea++;
							frm.BanaturikIndizeaPasa(indizea);
							itzuli = hunspell.Spell(hitzGarbia);
						}
					}
					if (!hutsaBada)
					{
						frm.Show();
						List<string> suggestions = hunspell.Suggest( hitza);

						bool first = true;
						foreach (string word in suggestions)
						{
							if (first)
							{
								frm.setProposamena(word);
							}
							frm.gehituProposamenak(word, htmldoc, range);
							first = false;
						}
					}
				}
				else
				{
					// This leaves the Tools entry disabled until
					// adxieMainMenuNagusia_OnCreateMenuItem re-enables it for an editable element.
					XUXENekinzuzenduTools.Enabled = false;
					MessageBox.Show("Ez da editagarria", "Mezua", MessageBoxButtons.OK, MessageBoxIcon.Warning);

				}
			}
			catch (Exception)
			{
				MessageBox.Show("Ez dago ezer zuzentzeko", "Mezua", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}
		/// <summary>
		/// Same behaviour as XUXENAukerak_OnClick: a new Form2 on each click.
		/// </summary>
		private void xuxenAukerakTools_OnClick(object sender, object eventObj)
		{
			Form2 frm = new Form2();
			frm.Visible = true;
			frm.Activate();
			frm.Focus();
			frm.Show();
		}
		/// <summary>
		/// Runs when the Tools menu is built. It records the focused element and enables the check
		/// entry only when that element is editable.
		/// </summary>
		private void adxieMainMenuNagusia_OnCreateMenuItem(object sender, ADXIECreateMenuItemEventArgs e)
		{
			try
			{
				mshtml.HTMLDocument htmlDoc = IEApp.Document as mshtml.HTMLDocument;
				mshtml.IHTMLElement mshtmlElement = htmlDoc.activeElement;
				mshtml.IHTMLSelectionObject selected = htmlDoc.selection;
				// The range is created but not used here. If the selection cannot produce a text
				// range, the cast throws, and the catch disables the entry.
				mshtml.IHTMLTxtRange range = (mshtml.IHTMLTxtRange)selected.createRange();
				elem = mshtmlElement;
				if (mshtmlElement.isTextEdit)
				{
					XUXENekinzuzenduTools.Enabled = true;
				}
				else
				{
					XUXENekinzuzenduTools.Enabled = false;
				}
			}
			catch (Exception)
			{
				XUXENekinzuzenduTools.Enabled = false;
			}
		}
	}
}
