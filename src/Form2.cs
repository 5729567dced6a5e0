using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MyIEAddon2
{
	/// <summary>
	///   The options window: the user word list, IEModulua.erabil, one word a line
	/// </summary>
	public class Form2 : Form
	{
		private TextBox hitzakKutxa;
		private Button gordeBotoia;
		private Button itxiBotoia;

		public Form2()
		{
			InitializeComponent();
			// The first line of the word list holds the word count.
			hitzakKutxa.Lines = File.ReadAllLines(IEModulua.erabil).Skip(1).ToArray();
		}

		private void InitializeComponent()
		{
			this.hitzakKutxa = new TextBox();
			this.gordeBotoia = new Button();
			this.itxiBotoia = new Button();
			this.SuspendLayout();
			//
			// hitzakKutxa
			//
			this.hitzakKutxa.Name = "hitzakKutxa";
			this.hitzakKutxa.Location = new System.Drawing.Point(12, 12);
			this.hitzakKutxa.Multiline = true;
			this.hitzakKutxa.ScrollBars = ScrollBars.Vertical;
			this.hitzakKutxa.Size = new System.Drawing.Size(200, 200);
			//
			// gordeBotoia
			//
			this.gordeBotoia.Name = "gordeBotoia";
			this.gordeBotoia.Location = new System.Drawing.Point(225, 12);
			this.gordeBotoia.Size = new System.Drawing.Size(75, 25);
			this.gordeBotoia.Text = "Gorde";
			this.gordeBotoia.Click += new EventHandler(this.gordeBotoia_Click);
			//
			// itxiBotoia
			//
			this.itxiBotoia.Location = new System.Drawing.Point(225, 45);
			this.itxiBotoia.Size = new System.Drawing.Size(75, 25);
			this.itxiBotoia.Text = "Itxi";
			this.itxiBotoia.Click += new EventHandler(this.itxiBotoia_Click);
			//
			// Form2
			//
			this.ClientSize = new System.Drawing.Size(315, 225);
			this.Controls.AddRange(new Control[] { this.hitzakKutxa, this.gordeBotoia, this.itxiBotoia });
			this.Text = "XUXEN Aukerak";
			this.ResumeLayout(false);
		}

		/// <summary>
		///   Writes the words back, the count line first and blank lines left out; the next check
		///   takes them in
		/// </summary>
		private void gordeBotoia_Click(object sender, EventArgs e)
		{
			string[] hitzak = hitzakKutxa.Lines.Select(hitza => hitza.Trim()).Where(hitza => hitza != "").ToArray();
			File.WriteAllLines(IEModulua.erabil, new[] { hitzak.Length.ToString() }.Concat(hitzak));
			this.Close();
		}

		private void itxiBotoia_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
