using System;
using System.Runtime.Serialization;

namespace PrivaRia.CDMenus.Forms
{
	/// <summary>
	/// A menu whose whole job is its Options.Autorun action: the player starts that action and
	/// closes the window as soon as it shows. In the studio it is the plain form with its Options.
	/// </summary>
	[Serializable()]
	public class CDAutorun : CDMenu
	{
		private static CDMenuInfo fInfo;

		public CDAutorun()
		{
			this.fMajorVersion = 1;
			this.fMinorVersion = 0;
		}

		static CDAutorun()
		{
			fInfo = new CDMenuInfo();
			fInfo.Name = "Autorun";
			fInfo.Description = "Starts one program when the CD is inserted, with no menu.";
			fInfo.Authors = new string[0];
		}

		public static CDMenuInfo Info
		{
			get { return fInfo; }
		}

		#region Seriallization

		public CDAutorun(SerializationInfo info, StreamingContext ctxt) : this()
		{
			this.PropManager.Deserialize(info);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			this.PropManager.Serialize(info);
		}

		#endregion

		public override void AutorunInitialization()
		{
			this.Shown += new EventHandler(CDAutorun_Shown);
		}

		private void CDAutorun_Shown(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
