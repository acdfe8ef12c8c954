namespace PrivaRia.Studio
{
	/// <summary>
	/// A parameterless callback.
	/// </summary>
	public delegate void SimpleDelegate();

	/// <summary>
	/// The studio's shared objects.
	/// </summary>
	public class Var
	{
		private static MainForm fMainForm;

		public static MainForm MainForm
		{
			get { return fMainForm; }
			set { fMainForm = value; }
		}
	}
}
