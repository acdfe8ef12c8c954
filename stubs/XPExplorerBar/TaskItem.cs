// Stand-in for the XPExplorerBar library's TaskItem and XPTextBox: a link-like item with an image
// and a text, which raises Click, and a plain text box.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XPExplorerBar
{
	public class TaskItem : Control
	{
		private Image fImage;
		private bool fHot;

		public TaskItem()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			ForeColor = Color.FromArgb(33, 93, 198);
			Cursor = Cursors.Hand;
		}

		public Image Image
		{
			get { return fImage; }
			set { fImage = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int left = 0;
			if (fImage != null)
			{
				e.Graphics.DrawImage(fImage, 0, (Height - 16) / 2, 16, 16);
				left = 20;
			}
			Font font = fHot ? new Font(Font, FontStyle.Underline) : Font;
			e.Graphics.DrawString(Text, font, new SolidBrush(ForeColor), left, (Height - font.Height) / 2);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			fHot = true;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			fHot = false;
			Invalidate();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}
	}

	public class XPTextBox : TextBox
	{
	}
}
