/*
 * Drives the add-in without a browser through IEHost's helpers: each test builds a page of one
 * element, opens the context or Tools menu, clicks a command, then works the correction or options
 * window through its named controls and checks the element's text, the word list or the message
 * texts. Tests share the open forms, the registry key and the word list file, so they run one at a
 * time, and each must leave no Form1 or Form2 open for the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AddinExpress.IE;
using Microsoft.Win32;
using MyIEAddon2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class IEModuluaProbak
{
	/// <summary>Runs the action, closing each message box it shows; gives their texts.</summary>
	static List<string> Mezuak(Action ekintza)
	{
		List<string> mezuak = new List<string>();
		// A Windows Forms timer ticks only while messages are pumped, as inside a modal message
		// box, so each box the action shows is closed on a later tick and its text recorded in the
		// order shown.
		Timer timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			foreach (Form mezua in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
			{
				// The text is read from a private field of the message box form.
				mezuak.Add((string)mezua.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mezua));
				mezua.Close();
			}
		};
		timer.Start();
		ekintza();
		timer.Dispose();
		return mezuak;
	}

	/// <summary>Opens the menu on a page of one element and clicks command N, as IEHost does.</summary>
	static List<string> Klikatu(string menua, int n, mshtml.IHTMLElement elementua, string hautatua)
	{
		// In both menus, command 1 checks the text and command 2 opens the options window.
		return Mezuak(() => IEHost.MenuaIreki(IEHost.Kargatu(elementua, hautatua), menua)[n - 1].Click());
	}

	static T Kontrola<T>(string izena) where T : Control
	{
		// Single throws unless exactly one correction or options window is open.
		return (T)Application.OpenForms.Cast<Form>().Single(f => f is Form1 || f is Form2).Controls[izena];
	}

	[Fact]
	public void Erregistratu_eta_ezabatu()
	{
		IEModulua.RegisterIEModule(typeof(IEModulua));
		Assert.NotNull(Registry.CurrentUser.OpenSubKey(ADXIEModule.BHOKey(typeof(IEModulua))));
		IEModulua.UnregisterIEModule(typeof(IEModulua));
		Assert.Null(Registry.CurrentUser.OpenSubKey(ADXIEModule.BHOKey(typeof(IEModulua))));
	}

	[Theory]
	[InlineData("context")]
	[InlineData("tools")]
	public void Zuzentzeko_komandoa_elementu_editagarrian_soilik(string menua)
	{
		// Any kind but input or textarea gives a non-editable element, which disables the check
		// command.
		Assert.False(IEHost.MenuaIreki(IEHost.Kargatu(IEHost.ElementuaSortu("text", "kaixo"), null), menua)[0].Enabled);
		Assert.True(IEHost.MenuaIreki(IEHost.Kargatu(IEHost.ElementuaSortu("textarea", "kaixo"), null), menua)[0].Enabled);
	}

	[Fact]
	public void Tresnen_menua_dokumenturik_gabe()
	{
		// With no browser set, HTMLDocumentObj is null, and the Tools check command comes out
		// disabled.
		Assert.False(IEHost.MenuaIreki(new IEModulua(), "tools")[0].Enabled);
	}

	[Theory]
	[InlineData("context")]
	[InlineData("tools")]
	public void Testu_zuzenak_ez_du_ezer_ixten(string menua)
	{
		// The options window opened here stays open through the check and is closed at the end,
		// showing that a correct text closes neither it nor the module.
		Klikatu(menua, 2, IEHost.ElementuaSortu("textarea", "kaixo"), null);
		IEModulua modulua = IEHost.Kargatu(IEHost.ElementuaSortu("textarea", "kaixo"), null);
		bool askatua = false;
		modulua.Disposed += (s, e) => askatua = true;
		Assert.Equal("Testua zuzena da", Mezuak(() => IEHost.MenuaIreki(modulua, menua)[0].Click()).Last());
		Assert.False(askatua);
		Assert.Single(Application.OpenForms.OfType<Form2>()).Close();
	}

	[Theory]
	[InlineData("context")]
	[InlineData("tools")]
	public void Hautatutako_testua_soilik_zuzentzen_da(string menua)
	{
		mshtml.IHTMLElement elementua = IEHost.ElementuaSortu("input", "etxaa eta etxaa");
		// The selection covers only the second "etxaa", so the first is left alone.
		Klikatu(menua, 1, elementua, "eta etxaa");
		Mezuak(Kontrola<Button>("aldatuBotoia").PerformClick);
		Assert.Equal("etxaa eta etxea", IEHost.Testua(elementua));
	}

	[Fact]
	public void Eremu_hutsean_ez_dago_ezer_zuzentzeko()
	{
		List<string> mezuak = Klikatu("context", 1, IEHost.ElementuaSortu("input", ""), null);
		Assert.Equal("Ez dago ezer zuzentzeko", mezuak.Last());
		Assert.Empty(Application.OpenForms.OfType<Form1>());
	}

	[Fact]
	public void Form1_hitza_aldatu_eta_saltatu()
	{
		mshtml.IHTMLElement elementua = IEHost.ElementuaSortu("input", "kaixo etxaa eta mendua");
		// No message while a misspelled word is found: the window shows "etxaa" with "etxea"
		// proposed, and after Aldatu it moves to "mendua"; skipping that leaves no word, so the
		// one message comes and the window closes with the text unchanged.
		Assert.Empty(Klikatu("context", 1, elementua, "etxaa eta mendua"));
		Assert.Equal("etxaa", Kontrola<Label>("hitzaEtiketa").Text);
		Assert.Contains("etxea", Kontrola<ListBox>("proposamenZerrenda").Items.Cast<string>());
		Assert.Equal("etxea", Kontrola<TextBox>("proposamenaKutxa").Text);
		Assert.Empty(Mezuak(Kontrola<Button>("aldatuBotoia").PerformClick));
		Assert.Equal("kaixo etxea eta mendua", IEHost.Testua(elementua));
		Assert.Equal("mendua", Kontrola<Label>("hitzaEtiketa").Text);
		Assert.Equal(new[] { "Testua zuzena da" }, Mezuak(Kontrola<Button>("saltatuBotoia").PerformClick));
		Assert.Equal("kaixo etxea eta mendua", IEHost.Testua(elementua));
		Assert.Empty(Application.OpenForms.OfType<Form1>());
	}

	[Fact]
	public void Form1_tresnetatik_textarea_zuzendu()
	{
		mshtml.IHTMLElement elementua = IEHost.ElementuaSortu("textarea", "gaur etxaa");
		// With no selection, the whole textarea text is corrected.
		Klikatu("tools", 1, elementua, null);
		Mezuak(Kontrola<Button>("aldatuBotoia").PerformClick);
		Assert.Equal("gaur etxea", IEHost.Testua(elementua));
	}

	[Fact]
	public void Form2_gordetako_hitza_zuzena_da()
	{
		// This test rewrites the word list file, so its text is kept here and put back in finally.
		string jatorrizkoa = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "/data/eu_erabil.dic");
		try
		{
			Klikatu("context", 2, IEHost.ElementuaSortu("textarea", "xuxenia"), null);
			Assert.False(IEModulua.hunspell.Spell("xuxenia"));
			Kontrola<TextBox>("hitzakKutxa").Text += "\r\nxuxenia\r\n";
			Kontrola<Button>("gordeBotoia").PerformClick();
			// Blank lines are dropped and the count line is written first; this expects the list
			// shown to have held no words before.
			Assert.Equal(new[] { "1", "xuxenia" }, File.ReadAllLines(IEModulua.erabil));
			// A new check takes in the saved word, so the text passes and no correction window
			// stays open.
			Assert.Equal(new[] { "Testua zuzena da" }, Klikatu("context", 1, IEHost.ElementuaSortu("input", "xuxenia"), "xuxenia"));
			Assert.Empty(Application.OpenForms.OfType<Form1>());
		}
		finally
		{
			File.WriteAllText(IEModulua.erabil, jatorrizkoa);
		}
	}
}
