// Stand-in for the Divelements wizard framework's Wizard: fills its form, shows one page at a time
// with Back, Next (Finish on the last page) and Cancel, a banner over inner pages and a margin
// image beside the introduction and finish pages.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Divelements.WizardFramework
{
	public class Wizard : Control
	{
		private const int ButtonBarHeight = 46;
		private const int BannerHeight = 60;
		private Button btnBack;
		private Button btnNext;
		private Button btnCancel;
		private Image fBannerImage;
		private Image fMarginImage;
		private WizardPage fSelectedPage;

		public Wizard()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			BackColor = SystemColors.Control;
			Dock = DockStyle.Fill;
			btnBack = NewButton("< &Back", new EventHandler(Back_Click));
			btnNext = NewButton("&Next >", new EventHandler(Next_Click));
			btnCancel = NewButton("Cancel", new EventHandler(Cancel_Click));
			Controls.AddRange(new Control[] {btnBack, btnNext, btnCancel});
		}

		private Button NewButton(string text, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Size = new Size(75, 23);
			button.Click += click;
			return button;
		}

		public Image BannerImage
		{
			get { return fBannerImage; }
			set { fBannerImage = value; Invalidate(); }
		}

		public Image MarginImage
		{
			get { return fMarginImage; }
			set { fMarginImage = value; Invalidate(); }
		}

		public WizardPage SelectedPage
		{
			get { return fSelectedPage; }
			set
			{
				fSelectedPage = value;
				foreach (Control control in Controls)
				{
					if (control is WizardPage)
						control.Visible = control == value;
				}
				FinishPage finish = value as FinishPage;
				btnNext.Text = finish != null ? "&Finish" : "&Next >";
				btnNext.Enabled = finish != null || value.NextPage != null;
				btnBack.Enabled = value.PreviousPage != null && (finish == null || finish.AllowMovePrevious);
				btnCancel.Enabled = finish == null || finish.AllowCancel;
				Invalidate();
				value.OnAfterDisplay();
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is WizardPage && e.Control != fSelectedPage)
				e.Control.Visible = false;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int top = Height - ButtonBarHeight + 12;
			btnCancel.Location = new Point(Width - 87, top);
			btnNext.Location = new Point(Width - 172, top);
			btnBack.Location = new Point(Width - 249, top);
		}

		private void Back_Click(object sender, EventArgs e)
		{
			SelectedPage = fSelectedPage.PreviousPage;
		}

		private void Next_Click(object sender, EventArgs e)
		{
			if (fSelectedPage is FinishPage)
			{
				FindForm().DialogResult = DialogResult.OK;
				return;
			}
			if (fSelectedPage.OnBeforeMoveNext())
				SelectedPage = fSelectedPage.NextPage;
		}

		private void Cancel_Click(object sender, EventArgs e)
		{
			FindForm().DialogResult = DialogResult.Cancel;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int bottom = Height - ButtonBarHeight;
			g.DrawLine(SystemPens.ControlDark, 0, bottom, Width, bottom);
			if (fSelectedPage == null)
				return;
			Font title = new Font(Font.FontFamily, 12, FontStyle.Bold);
			if (fSelectedPage is IntroductionPage || fSelectedPage is FinishPage)
			{
				g.FillRectangle(SystemBrushes.Window, 0, 0, Width, bottom);
				if (fMarginImage != null)
					g.DrawImage(fMarginImage, 0, 0, 164, bottom);
				g.DrawString(fSelectedPage.Text, title, SystemBrushes.WindowText, new RectangleF(fSelectedPage.Left, 12, Width - fSelectedPage.Left - 12, fSelectedPage.Top - 12));
			}
			else
			{
				g.FillRectangle(SystemBrushes.Window, 0, 0, Width, BannerHeight);
				if (fBannerImage != null)
					g.DrawImage(fBannerImage, Width - BannerHeight, 4, BannerHeight - 8, BannerHeight - 8);
				g.DrawString(fSelectedPage.Text, new Font(Font, FontStyle.Bold), SystemBrushes.WindowText, 20, 12);
				g.DrawString(fSelectedPage.Description, Font, SystemBrushes.WindowText, 40, 32);
				g.DrawLine(SystemPens.ControlDark, 0, BannerHeight, Width, BannerHeight);
			}
			title.Dispose();
		}
	}
}
