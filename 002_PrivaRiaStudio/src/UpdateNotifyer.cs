using System;
using System.Windows.Forms;

namespace PrivaRia.Studio
{
	/// <summary>
	/// Compares the version in the PAD file at the PadUrl setting with the studio's own. The silent
	/// check speaks only of a newer version and never stops the start; the loud one also tells
	/// that the studio is up to date, that there is no connection, or that the file could not be
	/// read.
	/// </summary>
	public class UpdateNotifyer
	{
		private const string Caption = "Update";

		public UpdateNotifyer()
		{
		}

		private Version StudioVersion
		{
			get { return typeof(UpdateNotifyer).Assembly.GetName().Version; }
		}

		/// <summary>
		/// Reads the newest version from the PAD file.
		/// </summary>
		private Version ReadVersion()
		{
			PAD pad = new PAD();
			pad.URL = StudioSettings.Get("PadUrl");
			pad.Read();
			return new Version(pad.Version);
		}

		private void ReportNewVersion(Version version)
		{
			MessageBox.Show("A new version, " + version + ", is available.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public void CheckNewVersionSilent()
		{
			try
			{
				if (InternetCS.IsConnectedToInternet())
				{
					Version version = ReadVersion();
					if (version > StudioVersion)
						ReportNewVersion(version);
				}
			}
			catch (Exception)
			{
			}
		}

		public void CheckNewVersionLoud()
		{
			if (!InternetCS.IsConnectedToInternet())
			{
				MessageBox.Show("Please, connect with the internet and try again.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Version version;
			try
			{
				version = ReadVersion();
			}
			catch (Exception)
			{
				MessageBox.Show("The update information could not be read.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (version > StudioVersion)
				ReportNewVersion(version);
			else
				MessageBox.Show("CDI Studio is up to date.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
