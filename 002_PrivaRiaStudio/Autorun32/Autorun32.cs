namespace PrivaRia.Autorun32
{
	/// <summary>
	/// Starts the menu player, Data\Bin\Autorun.exe, beside this launcher.
	/// </summary>
	public class Autorun32
	{
		static void Main()
		{
			System.Diagnostics.Process.Start(System.AppDomain.CurrentDomain.BaseDirectory + @"Data\Bin\Autorun.exe");
		}
	}
}
