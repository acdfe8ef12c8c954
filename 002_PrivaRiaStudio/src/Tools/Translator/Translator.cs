/*
 * Lets the user pick a language and edit a translation beside each key of the English language
 * file. Picking a language rebuilds the list from the English keys, in file order, and from that
 * language's existing file. Selecting a row copies its translation into the text box, and typing
 * there writes straight back into the row. Save writes every row as key=translation to the
 * language's file, and Send saves first and then hands that file to the Postman dialog.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PrivaRia.Studio.Tools.Translator
{
	/// <summary>
	/// Translates each text of the English language file into the chosen language and saves the
	/// result as that language's file in the Language folder. Send mails the saved file.
	/// </summary>
	public class Translator : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblLanguage;
		private System.Windows.Forms.ComboBox cbLanguage;
		private System.Windows.Forms.ListView lvTexts;
		private System.Windows.Forms.ColumnHeader columnEnglish;
		private System.Windows.Forms.ColumnHeader columnTranslation;
		private System.Windows.Forms.Label lblTranslation;
		private System.Windows.Forms.TextBox txbTranslation;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Button btnClose;

		public Translator()
		{
			InitializeComponent();
			foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
			{
				// Only a culture named by its two-letter code: the language file is named by that code.
				if (culture.Name == culture.TwoLetterISOLanguageName && culture.Name != "en")
					cbLanguage.Items.Add(culture);
			}
			// The combo box is sorted, so index 0 is the alphabetically first English name, and
			// selecting it raises SelectedIndexChanged, which fills the list at once.
			cbLanguage.SelectedIndex = 0;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblLanguage = new System.Windows.Forms.Label();
			this.cbLanguage = new System.Windows.Forms.ComboBox();
			this.lvTexts = new System.Windows.Forms.ListView();
			this.columnEnglish = new System.Windows.Forms.ColumnHeader();
			this.columnTranslation = new System.Windows.Forms.ColumnHeader();
			this.lblTranslation = new System.Windows.Forms.Label();
			this.txbTranslation = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnSend = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblLanguage
			// 
			this.lblLanguage.Location = new System.Drawing.Point(12, 15);
			this.lblLanguage.Name = "lblLanguage";
			this.lblLanguage.Size = new System.Drawing.Size(70, 16);
			this.lblLanguage.Text = "Language:";
			// 
			// cbLanguage
			// 
			this.cbLanguage.DisplayMember = "EnglishName";
			this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLanguage.Location = new System.Drawing.Point(84, 12);
			this.cbLanguage.Name = "cbLanguage";
			this.cbLanguage.Size = new System.Drawing.Size(200, 21);
			this.cbLanguage.Sorted = true;
			this.cbLanguage.TabIndex = 0;
			this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.cbLanguage_SelectedIndexChanged);
			// 
			// lvTexts
			// 
			this.lvTexts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnEnglish, this.columnTranslation});
			this.lvTexts.FullRowSelect = true;
			this.lvTexts.HideSelection = false;
			this.lvTexts.Location = new System.Drawing.Point(12, 44);
			this.lvTexts.MultiSelect = false;
			this.lvTexts.Name = "lvTexts";
			this.lvTexts.Size = new System.Drawing.Size(456, 220);
			this.lvTexts.TabIndex = 1;
			this.lvTexts.View = System.Windows.Forms.View.Details;
			this.lvTexts.SelectedIndexChanged += new System.EventHandler(this.lvTexts_SelectedIndexChanged);
			// 
			// columnEnglish
			// 
			this.columnEnglish.Text = "English";
			this.columnEnglish.Width = 220;
			// 
			// columnTranslation
			// 
			this.columnTranslation.Text = "Translation";
			this.columnTranslation.Width = 220;
			// 
			// lblTranslation
			// 
			this.lblTranslation.Location = new System.Drawing.Point(12, 275);
			this.lblTranslation.Name = "lblTranslation";
			this.lblTranslation.Size = new System.Drawing.Size(70, 16);
			this.lblTranslation.Text = "Translation:";
			// 
			// txbTranslation
			// 
			this.txbTranslation.Enabled = false;
			this.txbTranslation.Location = new System.Drawing.Point(84, 272);
			this.txbTranslation.Name = "txbTranslation";
			this.txbTranslation.Size = new System.Drawing.Size(384, 20);
			this.txbTranslation.TabIndex = 2;
			this.txbTranslation.TextChanged += new System.EventHandler(this.txbTranslation_TextChanged);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(231, 306);
			this.btnSave.Name = "btnSave";
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnSend
			// 
			this.btnSend.Location = new System.Drawing.Point(312, 306);
			this.btnSend.Name = "btnSend";
			this.btnSend.TabIndex = 4;
			this.btnSend.Text = "Send...";
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(393, 306);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// Translator
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(480, 341);
			this.Controls.Add(this.lblLanguage);
			this.Controls.Add(this.cbLanguage);
			this.Controls.Add(this.lvTexts);
			this.Controls.Add(this.lblTranslation);
			this.Controls.Add(this.txbTranslation);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "Translator";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Translator";
			this.ResumeLayout(false);
		}
		#endregion

		private CultureInfo Culture
		{
			get { return (CultureInfo)cbLanguage.SelectedItem; }
		}

		private string FileName
		{
			get { return Localization.FileName(Culture.TwoLetterISOLanguageName); }
		}

		/// <summary>
		/// Lists the English texts beside what the chosen language's file already holds.
		/// </summary>
		private void cbLanguage_SelectedIndexChanged(object sender, EventArgs e)
		{
			Hashtable translations = Localization.Read(FileName);
			lvTexts.Items.Clear();
			// Rows follow the English file, so keys only the chosen file has are dropped on the
			// next save, and a language with no file yet starts with every translation blank.
			foreach (string[] pair in Localization.ReadPairs(Localization.FileName("en")))
			{
				ListViewItem item = lvTexts.Items.Add(pair[0]);
				item.SubItems.Add((string)translations[pair[0]]);
			}
			txbTranslation.Enabled = false;
			txbTranslation.Text = "";
		}

		private void lvTexts_SelectedIndexChanged(object sender, EventArgs e)
		{
			txbTranslation.Enabled = lvTexts.SelectedItems.Count > 0;
			if (txbTranslation.Enabled)
				txbTranslation.Text = lvTexts.SelectedItems[0].SubItems[1].Text;
		}

		private void txbTranslation_TextChanged(object sender, EventArgs e)
		{
			if (lvTexts.SelectedItems.Count > 0)
				lvTexts.SelectedItems[0].SubItems[1].Text = txbTranslation.Text;
		}

		private void Save()
		{
			// Overwrites the whole file as UTF-8 without a byte order mark, and a translation may
			// contain '=' because reading splits each line at the first one.
			StreamWriter writer = new StreamWriter(FileName, false, new UTF8Encoding(false));
			foreach (ListViewItem item in lvTexts.Items)
				writer.WriteLine(item.Text + "=" + item.SubItems[1].Text);
			writer.Close();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			Save();
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			Save();
			Postman postman = new Postman();
			postman.cultInfo = Culture;
			postman.Attachment = FileName;
			postman.ShowDialog(this);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
