// Stand-in for NHunspell: hands each call on to Hunspell's own C library, Debian's libhunspell-1.7-0.
// Mono passes strings to C as UTF-8, as the dictionary's SET UTF-8 wants.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace NHunspell
{
	public class Hunspell
	{
		const string Lib = "libhunspell-1.7.so.0";
		[DllImport(Lib)] static extern IntPtr Hunspell_create(string affpath, string dpath);
		[DllImport(Lib)] static extern int Hunspell_add_dic(IntPtr handle, string dpath);
		[DllImport(Lib)] static extern int Hunspell_spell(IntPtr handle, string word);
		[DllImport(Lib)] static extern int Hunspell_suggest(IntPtr handle, out IntPtr slst, string word);
		[DllImport(Lib)] static extern void Hunspell_free_list(IntPtr handle, ref IntPtr slst, int n);

		readonly IntPtr handle;

		public Hunspell(string affPath, string dicPath)
		{
			handle = Hunspell_create(affPath, dicPath);
		}

		public void Add_dic(string dicPath)
		{
			Hunspell_add_dic(handle, dicPath);
		}

		public bool Spell(string word)
		{
			return Hunspell_spell(handle, word) != 0;
		}

		public List<string> Suggest(string word)
		{
			IntPtr slst;
			int n = Hunspell_suggest(handle, out slst, word);
			List<string> suggestions = new List<string>();
			for (int i = 0; i < n; i++)
			{
				suggestions.Add(Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(slst, i * IntPtr.Size)));
			}
			Hunspell_free_list(handle, ref slst, n);
			return suggestions;
		}
	}
}
