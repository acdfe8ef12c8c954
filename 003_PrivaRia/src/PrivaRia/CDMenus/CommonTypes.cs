using System.Windows.Forms;
using PrivaRia.CDMenus.DB;
using PrivaRia.CDMenus.PropertyTemplates;

namespace PrivaRia.CDMenus
{
	/// <summary>
	/// Raised when the property grid asks for or sets a PropertySpec value.
	/// </summary>
	public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);

	/// <summary>
	/// Form Window States
	/// </summary>
	public enum FormState
	{
		/// <summary>
		/// The numbers are fixed, so existing values keep their meaning if members are reordered.
		/// </summary>
		Maximized = 0,
		Normal = 1
	}

	/// <summary>
	/// Form Border Style
	/// </summary>
	public enum BorderStyle
	{
		Fixed = 0,
		FullScreen = 1,
		None = 2,
		RoundRectagle = 3,
		Sizable = 4
	}

	
}
