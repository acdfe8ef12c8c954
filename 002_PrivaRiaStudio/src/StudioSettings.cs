using System.Configuration;

namespace PrivaRia.Studio
{
	/// <summary>
	/// The settings in the studio's own config file, CDIStudio.exe.config beside it.
	/// </summary>
	public class StudioSettings
	{
		public static string Get(string key)
		{
			Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(StudioSettings).Assembly.Location);
			return config.AppSettings.Settings[key].Value;
		}
	}
}
