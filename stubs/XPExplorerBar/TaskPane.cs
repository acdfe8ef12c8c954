// Stand-in for the XPExplorerBar library's TaskPane: a scrolling pane that paints a gradient and
// stacks its Expandos one under another. Only the members this project uses.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace XPExplorerBar
{
	public class TaskPane : Panel, ISupportInitialize
	{
		private ExpandoCollection fExpandos;
		private TaskPaneSettings fCustomSettings;
		private bool fInitializing;

		public TaskPane()
		{
			fExpandos = new ExpandoCollection(this);
			fCustomSettings = new TaskPaneSettings(this);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		public ExpandoCollection Expandos
		{
			get { return fExpandos; }
		}

		public TaskPaneSettings CustomSettings
		{
			get { return fCustomSettings; }
		}

		public void BeginInit()
		{
			fInitializing = true;
		}

		public void EndInit()
		{
			fInitializing = false;
			LayoutExpandos();
		}

		/// <summary>
		/// Puts the expandos one under another, AutoScrollMargin apart, so a collapsed one pulls
		/// the ones below it up.
		/// </summary>
		internal void LayoutExpandos()
		{
			if (fInitializing)
				return;
			int top = AutoScrollPosition.Y + AutoScrollMargin.Height;
			foreach (Expando expando in fExpandos)
			{
				expando.Top = top;
				top += expando.Height + AutoScrollMargin.Height;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
				return;
			LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, fCustomSettings.GradientStartColor, fCustomSettings.GradientEndColor, fCustomSettings.GradientDirection);
			e.Graphics.FillRectangle(brush, ClientRectangle);
			brush.Dispose();
		}
	}

	/// <summary>
	/// The pane's own colours; a change repaints the pane.
	/// </summary>
	public class TaskPaneSettings
	{
		private TaskPane fOwner;
		private Color fGradientStartColor = Color.FromArgb(123, 162, 231);
		private Color fGradientEndColor = Color.FromArgb(99, 117, 214);
		private LinearGradientMode fGradientDirection = LinearGradientMode.Vertical;

		public TaskPaneSettings(TaskPane owner)
		{
			fOwner = owner;
		}

		public Color GradientStartColor
		{
			get { return fGradientStartColor; }
			set { fGradientStartColor = value; fOwner.Invalidate(); }
		}

		public Color GradientEndColor
		{
			get { return fGradientEndColor; }
			set { fGradientEndColor = value; fOwner.Invalidate(); }
		}

		public LinearGradientMode GradientDirection
		{
			get { return fGradientDirection; }
			set { fGradientDirection = value; fOwner.Invalidate(); }
		}
	}

	public class ExpandoCollection : CollectionBase
	{
		private TaskPane fOwner;

		public ExpandoCollection(TaskPane owner)
		{
			fOwner = owner;
		}

		public void AddRange(Expando[] expandos)
		{
			foreach (Expando expando in expandos)
			{
				InnerList.Add(expando);
				fOwner.Controls.Add(expando);
				expando.SizeChanged += new EventHandler(Expando_SizeChanged);
			}
			fOwner.LayoutExpandos();
		}

		private void Expando_SizeChanged(object sender, EventArgs e)
		{
			fOwner.LayoutExpandos();
		}
	}
}
