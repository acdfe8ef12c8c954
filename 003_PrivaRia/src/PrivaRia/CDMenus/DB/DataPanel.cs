using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrivaRia.CDMenus.Forms;
using XPExplorerBar;
using System.Drawing.Design;

namespace PrivaRia.CDMenus.DB
{
    /// <summary>
    /// Summary description for DataPanel.
    /// </summary>
    public class DataPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Public so derived panels can add their own expandos to it, as CollectionDataPanel does
        /// with its Items group.
        /// </summary>
        public TaskPane Panel;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds only the docked task pane. Derived panels call this first, then lay out their own
        /// controls on top of it.
        /// </summary>
        public DataPanel()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
          // Only an explicit Dispose releases the designer container. A finalizer call skips it
          // and goes straight to the base class.
          if( disposing )
          {
            if (components != null) 
            {
              components.Dispose();
            }
          }
          base.Dispose( disposing );
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Panel = new XPExplorerBar.TaskPane();
            ((System.ComponentModel.ISupportInitialize)(this.Panel)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.AutoScrollMargin = new System.Drawing.Size(12, 12);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(245, 250);
            this.Panel.TabIndex = 0;
            this.Controls.Add(this.Panel);

            this.Name = "DataPanel";
            this.Size = new System.Drawing.Size(245, 250);
            ((System.ComponentModel.ISupportInitialize)(this.Panel)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
