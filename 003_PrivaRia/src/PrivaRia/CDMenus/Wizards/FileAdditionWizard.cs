/*
 * A Windows Forms wizard scans a folder for files that match a chosen extension group and passes
 * each file the user keeps to whoever subscribes to AddingFile. The pages run in order:
 * introduction, then Page1, then Page2, then finish. On Page1 the user picks a folder, whether to
 * include sub-folders and an extension group. Each time Page2 is shown, a fresh scan fills a
 * checked list. Leaving Page2 raises AddingFile once for each checked row. The list view carries
 * the results from the scan to that hand-off, and the progress bar tracks it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Divelements.WizardFramework;
using PrivaRia.CDMenus.Forms;
using vbAccelerator.Components.Shell;

namespace PrivaRia.CDMenus.Wizards
{
    public class FileAdditionWizard : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ComboBox cbExtensions;
        private Divelements.WizardFramework.Wizard wizard;
        private Divelements.WizardFramework.IntroductionPage introductionPage;
        private Divelements.WizardFramework.FinishPage finishPage;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Divelements.WizardFramework.WizardPage Page1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txbFolder;
        private Divelements.WizardFramework.WizardPage Page2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ColumnHeader columnHeaderTitle;
        private System.Windows.Forms.ColumnHeader columnHeaderPath;
        private System.Windows.Forms.ListView lvFiles;
        private System.Windows.Forms.CheckBox chBSubFolder;
        private System.Windows.Forms.Button btnBrowse;

        public FileAdditionWizard()
        {
            // Required designer support
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileAdditionWizard));
            this.wizard = new Divelements.WizardFramework.Wizard();
            this.Page1 = new Divelements.WizardFramework.WizardPage();
            this.chBSubFolder = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbExtensions = new System.Windows.Forms.ComboBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txbFolder = new System.Windows.Forms.TextBox();
            this.Page2 = new Divelements.WizardFramework.WizardPage();
            this.lvFiles = new System.Windows.Forms.ListView();
            this.columnHeaderTitle = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPath = new System.Windows.Forms.ColumnHeader();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.finishPage = new Divelements.WizardFramework.FinishPage();
            this.introductionPage = new Divelements.WizardFramework.IntroductionPage();
            this.wizard.SuspendLayout();
            this.Page1.SuspendLayout();
            this.Page2.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.BannerImage = ((System.Drawing.Image)(resources.GetObject("wizard.BannerImage")));
            this.wizard.Controls.Add(this.introductionPage);
            this.wizard.Controls.Add(this.Page1);
            this.wizard.Controls.Add(this.Page2);
            this.wizard.Controls.Add(this.finishPage);
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.wizard.MarginImage = ((System.Drawing.Image)(resources.GetObject("wizard.MarginImage")));
            this.wizard.Name = "wizard";
            this.wizard.SelectedPage = this.introductionPage;
            this.wizard.TabIndex = 0;
            // 
            // Page1
            // 
            this.Page1.Controls.Add(this.chBSubFolder);
            this.Page1.Controls.Add(this.label2);
            this.Page1.Controls.Add(this.label1);
            this.Page1.Controls.Add(this.cbExtensions);
            this.Page1.Controls.Add(this.btnBrowse);
            this.Page1.Controls.Add(this.txbFolder);
            this.Page1.Description = "Select a folder to scan for files.";
            this.Page1.Location = new System.Drawing.Point(19, 73);
            this.Page1.Name = "Page1";
            this.Page1.NextPage = this.Page2;
            this.Page1.PreviousPage = this.introductionPage;
            this.Page1.Size = new System.Drawing.Size(459, 227);
            this.Page1.TabIndex = 1004;
            this.Page1.Text = "Select a Folder";
            // 
            // chBSubFolder
            // 
            this.chBSubFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chBSubFolder.Location = new System.Drawing.Point(42, 48);
            this.chBSubFolder.Name = "chBSubFolder";
            this.chBSubFolder.Size = new System.Drawing.Size(135, 24);
            this.chBSubFolder.TabIndex = 6;
            this.chBSubFolder.Text = "Scan sub-folders.";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(39, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 11);
            this.label2.TabIndex = 5;
            this.label2.Text = "Extensions:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(41, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Folder:";
            // 
            // cbExtensions
            // 
            this.cbExtensions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExtensions.Items.AddRange(new object[] {
                                                              "Installers       (*.exe,*.msi)",
                                                              "Executables  (*.exe)",
                                                              "E-Books         (*.pdf,*.chm)",
                                                              "All files           (*.*)"});
            this.cbExtensions.Location = new System.Drawing.Point(39, 108);
            this.cbExtensions.Name = "cbExtensions";
            this.cbExtensions.Size = new System.Drawing.Size(373, 21);
            this.cbExtensions.TabIndex = 2;
            // 
            // btnBrowse
            // 
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBrowse.Location = new System.Drawing.Point(376, 16);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(33, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txbFolder
            // 
            this.txbFolder.Location = new System.Drawing.Point(39, 19);
            this.txbFolder.Name = "txbFolder";
            this.txbFolder.ReadOnly = true;
            this.txbFolder.Size = new System.Drawing.Size(329, 20);
            this.txbFolder.TabIndex = 0;
            this.txbFolder.Text = "";
            // 
            // Page2
            // 
            this.Page2.Controls.Add(this.lvFiles);
            this.Page2.Controls.Add(this.progressBar1);
            this.Page2.Controls.Add(this.label3);
            this.Page2.Description = "Select files to add.";
            this.Page2.Location = new System.Drawing.Point(19, 73);
            this.Page2.Name = "Page2";
            this.Page2.NextPage = this.finishPage;
            this.Page2.PreviousPage = this.Page1;
            this.Page2.Size = new System.Drawing.Size(459, 227);
            this.Page2.TabIndex = 1006;
            this.Page2.Text = "Select files";
            this.Page2.AfterDisplay += new System.EventHandler(this.Page2_AfterDisplay);
            this.Page2.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.Page2_BeforeMoveNext);
            // 
            // lvFiles
            // 
            this.lvFiles.CheckBoxes = true;
            this.lvFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                      this.columnHeaderTitle,
                                                                                      this.columnHeaderPath});
            this.lvFiles.Location = new System.Drawing.Point(35, 24);
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.Size = new System.Drawing.Size(388, 159);
            this.lvFiles.TabIndex = 14;
            this.lvFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderTitle
            // 
            this.columnHeaderTitle.Text = "Title";
            this.columnHeaderTitle.Width = 145;
            // 
            // columnHeaderPath
            // 
            this.columnHeaderPath.Text = "Path";
            this.columnHeaderPath.Width = 225;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(34, 192);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(388, 23);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(36, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "Files:";
            // 
            // finishPage
            // 
            this.finishPage.AllowCancel = false;
            this.finishPage.AllowMovePrevious = false;
            this.finishPage.FinishText = "You have successfully completed the File Addition Wizard.";
            this.finishPage.Location = new System.Drawing.Point(177, 66);
            this.finishPage.Name = "finishPage";
            this.finishPage.PreviousPage = this.Page2;
            this.finishPage.Size = new System.Drawing.Size(307, 234);
            this.finishPage.TabIndex = 1005;
            this.finishPage.Text = "Completing the File Addition Wizard";
            // 
            // introductionPage
            // 
            this.introductionPage.IntroductionText = "This wizard helps you add files quickly by scanning a folder.";
            this.introductionPage.Location = new System.Drawing.Point(177, 66);
            this.introductionPage.Name = "introductionPage";
            this.introductionPage.NextPage = this.Page1;
            this.introductionPage.Size = new System.Drawing.Size(307, 234);
            this.introductionPage.TabIndex = 1003;
            this.introductionPage.Text = "Welcome to the File Addition Wizard";
            // 
            // FileAdditionWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(497, 360);
            this.Controls.Add(this.wizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileAdditionWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "File Addition Wizard";
            this.Load += new System.EventHandler(this.SimpleWizard_Load);
            this.wizard.ResumeLayout(false);
            this.Page1.ResumeLayout(false);
            this.Page2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Raised with each checked file's title and full path as the wizard leaves Page2. With no
        /// subscriber, the progress bar still advances but nothing is passed on.
        /// </summary>
        public event AddFileDelegate AddingFile;

        /// <summary>
        /// Selecting index 0 (installers) gives the scan an extension group before the user picks
        /// one. The folder defaults to CDMenu.ProjectFolder only when the text box is still empty.
        /// </summary>
        private void SimpleWizard_Load(object sender, System.EventArgs e)
        {
            // Set the selected page.
            wizard.SelectedPage = introductionPage;

            // Set the initial combobox index
            cbExtensions.SelectedIndex = 0;

            // Set the default folder to the current project folder
            if (txbFolder.Text == "")
                txbFolder.Text = CDMenu.ProjectFolder;
        }

        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            FolderBrowser fld = new FolderBrowser();

            // If possible set the targeted path to the project folder
            fld.RootPath = CDMenu.ProjectFolder;
            fld.Title = "Select a folder:";
            // The browser opens at the folder already shown, so browsing again starts from the
            // last choice.
            fld.InitialPath = txbFolder.Text;
            fld.NoNewFolderButton = true;

            // Any result other than OK, such as cancelling, leaves the current folder unchanged.
            if (fld.ShowDialog() == DialogResult.OK)
                txbFolder.Text = fld.SelectedPath;
        }

        /// <summary>
        /// The list is cleared before every scan. Going back to Page1 and changing the options
        /// therefore replaces the earlier results instead of appending to them.
        /// </summary>
        private void Page2_AfterDisplay(object sender, System.EventArgs e)
        {
            lvFiles.Items.Clear();
            progressBar1.Value = 0;

            if (chBSubFolder.Checked)
                GetFilesRecursive(this.txbFolder.Text);
            else
                Scanfolder(this.txbFolder.Text);
        }

        private void GetFilesRecursive(string dir)
        {
            // Sub-folders are scanned before the folder itself, so the deepest files are listed
            // first. A folder that cannot be read is skipped.
            try
            {
                // The catch in each recursive call covers only that call. A sub-folder that cannot
                // be read is skipped, and its siblings and parent are still scanned.
                foreach (string subD in Directory.GetDirectories(dir))
                    GetFilesRecursive(subD);

                Scanfolder(dir);
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        private void Scanfolder(string dir)
        {
            // Each index matches the combobox entry at the same position. A group with two
            // extensions makes two passes, so with index 0 all .exe files in a folder are listed
            // before its .msi files.
            switch (cbExtensions.SelectedIndex)
            {
                    // Installers
                case 0:
                    this.Scanfolder(dir, "*.exe");
                    this.Scanfolder(dir, "*.msi");
                    break;

                    // Executables
                case 1:
                    this.Scanfolder(dir, "*.exe");
                    break;

                    // eBooks
                case 2:
                    this.Scanfolder(dir, "*.pdf");
                    this.Scanfolder(dir, "*.chm");
                    break;

                    // All Files
                case 3:
                    this.Scanfolder(dir, "*.*");
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Each match becomes a checked row. For "C:\Setup\tool.exe" the title is "tool", and the
        /// full path goes in sub-item 1, which Page2_BeforeMoveNext reads back.
        /// </summary>
        private void Scanfolder(string dir, String searchPatern)
        {
            foreach (String grFile in Directory.GetFiles(dir, searchPatern))
            {
                ListViewItem lvi = lvFiles.Items.Add(Path.GetFileNameWithoutExtension(grFile));
                lvi.SubItems.Add(Path.GetFullPath(grFile));
                lvi.Checked = true;
            }
        }

        /// <summary>
        /// Maximum equals the checked count and Step is 1, so the bar fills exactly when the last
        /// file is passed on. e.Cancel is never set, so the move to the finish page always goes
        /// ahead, even when nothing is checked.
        /// </summary>
        private void Page2_BeforeMoveNext(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Set the Progress Bar's Max value
            progressBar1.Maximum = lvFiles.CheckedItems.Count;

            foreach (ListViewItem lvi in this.lvFiles.CheckedItems)
            {
                // Pass each checked file's title and path on
                if (AddingFile != null)
                    AddingFile(lvi.Text, lvi.SubItems[1].Text);
                
                progressBar1.PerformStep();
            }
        }
    }
}
