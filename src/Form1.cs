/*
 * Shows one misspelled word at a time with its suggestions, over words the caller hands in through
 * the setters along with a start index and either a selected range or the whole element. Aldatu
 * rewrites the first whole-word match; both Aldatu and Ez aldatu then call jarraitu, which walks
 * on from indizea to the next word IEModulua.hunspell rejects, or shows a message and closes the
 * window when none is left.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MyIEAddon2
{
	/// <summary>
	///   The correction window: shows a misspelled word with its suggestions, and changes or skips it
	/// </summary>
	public class Form1 : Form
	{
		/// <summary>
		/// Stripped only from a word's end before spelling, so "etxaa," is checked as "etxaa" while
		/// a leading "(" stays.
		/// </summary>
		static readonly char[] moztekoIkurrak = new char[] { '(', ')', '!', '?', '¿', '¡', ',', '.', ':', ';', '/', '*', '\"', '+', '<', '>', ' ', '\n', '\r' };
		mshtml.IHTMLTxtRange rangea;
		bool textuOsoa;
		string[] banaturik;
		string hitzOkerra;
		mshtml.IHTMLElement elementua;
		int indizea;

		private Label hitzOkerraEtiketa;
		private Label hitzaEtiketa;
		private ListBox proposamenZerrenda;
		private TextBox proposamenaKutxa;
		private Button aldatuBotoia;
		private Button saltatuBotoia;
		private Button itxiBotoia;

		public Form1()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.hitzOkerraEtiketa = new Label();
			this.hitzaEtiketa = new Label();
			this.proposamenZerrenda = new ListBox();
			this.proposamenaKutxa = new TextBox();
			this.aldatuBotoia = new Button();
			this.saltatuBotoia = new Button();
			this.itxiBotoia = new Button();
			this.SuspendLayout();
			//
			// hitzOkerraEtiketa
			//
			this.hitzOkerraEtiketa.Location = new System.Drawing.Point(12, 12);
			this.hitzOkerraEtiketa.Size = new System.Drawing.Size(80, 20);
			this.hitzOkerraEtiketa.Text = "Hitz okerra:";
			//
			// hitzaEtiketa
			//
			this.hitzaEtiketa.Name = "hitzaEtiketa";
			this.hitzaEtiketa.Location = new System.Drawing.Point(95, 12);
			this.hitzaEtiketa.Size = new System.Drawing.Size(200, 20);
			//
			// proposamenZerrenda
			//
			this.proposamenZerrenda.Name = "proposamenZerrenda";
			this.proposamenZerrenda.Location = new System.Drawing.Point(12, 40);
			this.proposamenZerrenda.Size = new System.Drawing.Size(180, 130);
			this.proposamenZerrenda.SelectedIndexChanged += new EventHandler(this.proposamenZerrenda_SelectedIndexChanged);
			//
			// proposamenaKutxa
			//
			this.proposamenaKutxa.Name = "proposamenaKutxa";
			this.proposamenaKutxa.Location = new System.Drawing.Point(12, 180);
			this.proposamenaKutxa.Size = new System.Drawing.Size(180, 20);
			//
			// aldatuBotoia
			//
			this.aldatuBotoia.Name = "aldatuBotoia";
			this.aldatuBotoia.Location = new System.Drawing.Point(205, 40);
			this.aldatuBotoia.Size = new System.Drawing.Size(90, 25);
			this.aldatuBotoia.Text = "Aldatu";
			this.aldatuBotoia.Click += new EventHandler(this.aldatuBotoia_Click);
			//
			// saltatuBotoia
			//
			this.saltatuBotoia.Name = "saltatuBotoia";
			this.saltatuBotoia.Location = new System.Drawing.Point(205, 70);
			this.saltatuBotoia.Size = new System.Drawing.Size(90, 25);
			this.saltatuBotoia.Text = "Ez aldatu";
			this.saltatuBotoia.Click += new EventHandler(this.saltatuBotoia_Click);
			//
			// itxiBotoia
			//
			this.itxiBotoia.Location = new System.Drawing.Point(205, 100);
			this.itxiBotoia.Size = new System.Drawing.Size(90, 25);
			this.itxiBotoia.Text = "Itxi";
			this.itxiBotoia.Click += new EventHandler(this.itxiBotoia_Click);
			//
			// Form1
			//
			this.ClientSize = new System.Drawing.Size(310, 215);
			this.Controls.AddRange(new Control[] { this.hitzOkerraEtiketa, this.hitzaEtiketa, this.proposamenZerrenda, this.proposamenaKutxa, this.aldatuBotoia, this.saltatuBotoia, this.itxiBotoia });
			this.Text = "XUXENekin zuzendu";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// These setters must all run before a button is clicked: jarraitu reads banaturik and
		/// indizea, and Aldatu reads hitzOkerra, textuOsoa and either rangea or elementua.
		/// </summary>
		public void rangeaPasa(mshtml.IHTMLTxtRange range) { rangea = range; }
		public void textuOsoaDa(bool osoa) { textuOsoa = osoa; }
		public void esaldiaPasa(string[] esaldia) { banaturik = esaldia; }
		public void setString(string hitzOkerra) { this.hitzOkerra = hitzOkerra; hitzaEtiketa.Text = hitzOkerra; }
		public void elementuaPasa(mshtml.IHTMLElement elem) { elementua = elem; }
		public void BanaturikIndizeaPasa(int indize) { indizea = indize; }
		public void setProposamena(string proposamena) { proposamenaKutxa.Text = proposamena; }

		public void gehituProposamenak(string proposamena, mshtml.HTMLDocument htmlDoc, mshtml.IHTMLTxtRange range)
		{
			proposamenZerrenda.Items.Add(proposamena);
		}

		private void proposamenZerrenda_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (proposamenZerrenda.SelectedItem != null)
			{
				proposamenaKutxa.Text = (string)proposamenZerrenda.SelectedItem;
			}
		}

		/// <summary>
		///   Puts the proposal in place of the first whole-word occurrence of the misspelled word
		/// </summary>
		private void aldatuBotoia_Click(object sender, EventArgs e)
		{
			// Escaping and \b make "etxaa" match only as a whole word, leaving "etxaak" alone; the
			// evaluator returns the box text as is, so a "$" in it is not read as a substitution.
			Regex hitzOsoa = new Regex(@"\b" + Regex.Escape(hitzOkerra) + @"\b");
			MatchEvaluator proposamena = m => proposamenaKutxa.Text;
			if (!textuOsoa)
			{
				// Only the selection is rewritten: with "etxaa eta etxaa" and "eta etxaa"
				// selected, the text becomes "etxaa eta etxea".
				rangea.text = hitzOsoa.Replace(rangea.text, proposamena, 1);
			}
			else if (elementua.GetType().ToString().Equals("mshtml.HTMLInputElementClass"))
			{
				// Input elements keep their text in value, not innerText.
				mshtml.HTMLInputElementClass inputElem = (mshtml.HTMLInputElementClass)elementua;
				inputElem.value = hitzOsoa.Replace(inputElem.value, proposamena, 1);
			}
			else
			{
				elementua.innerText = hitzOsoa.Replace(elementua.innerText, proposamena, 1);
			}
			jarraitu();
		}

		private void saltatuBotoia_Click(object sender, EventArgs e)
		{
			jarraitu();
		}

		private void itxiBotoia_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		///   Shows the next misspelled word from indizea on, as the check handlers find it; when none
		///   is left, the text is correct and the window closes
		/// </summary>
		private void jarraitu()
		{
			while (indizea < banaturik.Length)
			{
				string hitza = banaturik[indizea].Trim();
				string hitzGarbia = hitza.TrimEnd(moztekoIkurrak);
				// Advanced before the check, so the next call starts after the word now shown.
				indizea++;
				if (!hitza.Equals("") && !IEModulua.hunspell.Spell(hitzGarbia))
				{
					setString(hitzGarbia);
					proposamenZerrenda.Items.Clear();
					proposamenaKutxa.Text = "";
					// Suggestions are asked for the trimmed word with its trailing marks still on;
					// the first one also fills the proposal box.
					foreach (string word in IEModulua.hunspell.Suggest(hitza))
					{
						if (proposamenZerrenda.Items.Count == 0)
						{
							setProposamena(word);
						}
						proposamenZerrenda.Items.Add(word);
					}
					// The window stays on this word until the next button click.
					return;
				}
			}
			MessageBox.Show("Testua zuzena da", "Mezua", MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.Close();
		}
	}
}
