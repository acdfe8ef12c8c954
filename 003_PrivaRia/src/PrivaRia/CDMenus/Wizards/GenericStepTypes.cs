/*
 * Declares a callback that receives a title and a file path.
 */
using System.Windows.Forms;

namespace PrivaRia.CDMenus.Wizards
{
	public delegate void AddFileDelegate(string Title, string FilePath);


}
