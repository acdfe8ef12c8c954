using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;

namespace PrivaRia.CDMenus.TypeEditors
{
	/// <summary>
	/// Shows the open menu type's Info and the menu's version. Nothing is edited.
	/// </summary>
	public class CDMenuInfoTypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			CDMenuInfo info = CDMenuFactory.GetCDMenuInfo(CDMenuFactory.CDMenu);
			string authors = info.Authors == null ? "" : String.Join(", ", info.Authors);
			MessageBox.Show(info.Name + "\n\n" + info.Description + "\n\nAuthors: " + authors + "\nVersion: " + CDMenuFactory.CDMenu.CDInfoVersion, "CD-Menu Info");
			return value;
		}
	}

	/// <summary>
	/// The grid gets no value for Info, so it shows the open menu type's name.
	/// </summary>
	public class CDMenuInfoConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
				return CDMenuFactory.CDMenuName;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
