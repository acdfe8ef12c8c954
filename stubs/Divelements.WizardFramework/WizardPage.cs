// Stand-in for the Divelements wizard framework's pages: WizardPage with its neighbours and
// events, IntroductionPage and FinishPage. Only the members this project uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Divelements.WizardFramework
{
	public delegate void WizardPageEventHandler(object sender, WizardPageEventArgs e);

	/// <summary>
	/// Cancel keeps the wizard on the page it was leaving.
	/// </summary>
	public class WizardPageEventArgs : CancelEventArgs
	{
	}

	public class WizardPage : Panel
	{
		private string fDescription;
		private WizardPage fNextPage;
		private WizardPage fPreviousPage;

		/// <summary>
		/// Raised each time the wizard shows the page.
		/// </summary>
		public event EventHandler AfterDisplay;

		/// <summary>
		/// Raised when Next is pressed on the page, before the wizard leaves it.
		/// </summary>
		public event WizardPageEventHandler BeforeMoveNext;

		public string Description
		{
			get { return fDescription; }
			set { fDescription = value; }
		}

		public WizardPage NextPage
		{
			get { return fNextPage; }
			set { fNextPage = value; }
		}

		public WizardPage PreviousPage
		{
			get { return fPreviousPage; }
			set { fPreviousPage = value; }
		}

		internal void OnAfterDisplay()
		{
			if (AfterDisplay != null)
				AfterDisplay(this, EventArgs.Empty);
		}

		internal bool OnBeforeMoveNext()
		{
			WizardPageEventArgs args = new WizardPageEventArgs();
			if (BeforeMoveNext != null)
				BeforeMoveNext(this, args);
			return !args.Cancel;
		}
	}

	/// <summary>
	/// A page with a body text, shown beside the wizard's margin image.
	/// </summary>
	public class TextPage : WizardPage
	{
		private Label fLabel;

		public TextPage()
		{
			fLabel = new Label();
			fLabel.Dock = DockStyle.Fill;
			Controls.Add(fLabel);
		}

		protected string BodyText
		{
			get { return fLabel.Text; }
			set { fLabel.Text = value; }
		}
	}

	public class IntroductionPage : TextPage
	{
		public string IntroductionText
		{
			get { return BodyText; }
			set { BodyText = value; }
		}
	}

	public class FinishPage : TextPage
	{
		private bool fAllowCancel = true;
		private bool fAllowMovePrevious = true;

		public string FinishText
		{
			get { return BodyText; }
			set { BodyText = value; }
		}

		public bool AllowCancel
		{
			get { return fAllowCancel; }
			set { fAllowCancel = value; }
		}

		public bool AllowMovePrevious
		{
			get { return fAllowMovePrevious; }
			set { fAllowMovePrevious = value; }
		}
	}
}
