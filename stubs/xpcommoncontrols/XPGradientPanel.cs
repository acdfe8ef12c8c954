// Stand-in for the xpcommoncontrols library's XPGradientPanel: a panel that paints StartColor to
// EndColor in the Gradient direction, with an optional Watermark image in its lower right corner.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SteepValley.Windows.Forms
{
	public class XPGradientPanel : Panel
	{
		private Color fStartColor = Color.White;
		private Color fEndColor = Color.White;
		private LinearGradientMode fGradient = LinearGradientMode.Vertical;
		private Image fWatermark;

		public XPGradientPanel()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		public Color StartColor
		{
			get { return fStartColor; }
			set { fStartColor = value; Invalidate(); }
		}

		public Color EndColor
		{
			get { return fEndColor; }
			set { fEndColor = value; Invalidate(); }
		}

		public LinearGradientMode Gradient
		{
			get { return fGradient; }
			set { fGradient = value; Invalidate(); }
		}

		public Image Watermark
		{
			get { return fWatermark; }
			set { fWatermark = value; Invalidate(); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
				return;
			LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, fStartColor, fEndColor, fGradient);
			e.Graphics.FillRectangle(brush, ClientRectangle);
			brush.Dispose();
			if (fWatermark != null)
				e.Graphics.DrawImage(fWatermark, ClientRectangle.Right - fWatermark.Width, ClientRectangle.Bottom - fWatermark.Height, fWatermark.Width, fWatermark.Height);
		}
	}
}
