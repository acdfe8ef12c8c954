// Stand-in for the XPExplorerBar library's Expando: a titled group of controls whose header click
// collapses it to the header and expands it again to ExpandedHeight.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace XPExplorerBar
{
	public class Expando : Panel, ISupportInitialize
	{
		private const int HeaderHeight = 23;
		private bool fAnimate;
		private int fExpandedHeight;
		private bool fCollapsed;

		public Expando()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			BackColor = Color.FromArgb(214, 223, 247);
			DockPadding.Top = HeaderHeight;
		}

		/// <summary>
		/// Stored only: collapsing and expanding happen in one step.
		/// </summary>
		public bool Animate
		{
			get { return fAnimate; }
			set { fAnimate = value; }
		}

		public int ExpandedHeight
		{
			get { return fExpandedHeight; }
			set { fExpandedHeight = value; }
		}

		public Control.ControlCollection Items
		{
			get { return Controls; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left && e.Y < HeaderHeight)
			{
				fCollapsed = !fCollapsed;
				Height = fCollapsed ? HeaderHeight : fExpandedHeight;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
			if (header.Width <= 0)
				return;
			LinearGradientBrush brush = new LinearGradientBrush(header, Color.White, Color.FromArgb(198, 211, 247), LinearGradientMode.Horizontal);
			e.Graphics.FillRectangle(brush, header);
			brush.Dispose();
			Font bold = new Font(Font, FontStyle.Bold);
			e.Graphics.DrawString(Text, bold, new SolidBrush(Color.FromArgb(33, 93, 198)), 6, 5);
			e.Graphics.DrawString(fCollapsed ? "v" : "^", bold, Brushes.SteelBlue, Width - 18, 5);
			bold.Dispose();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}
	}
}
