using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;

namespace PrivaRia.CDMenus.TypeEditors
{
	/// <summary>
	/// Edits a copy of an action in the ActionEditor dialog; the copy replaces the value on OK.
	/// </summary>
	public class ActionTypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			ActionEditor actionEditor = new ActionEditor();
			actionEditor.Action = ((ActionParameters)value).Clone();
			if (actionEditor.ShowDialog() == DialogResult.OK)
				return actionEditor.Action;
			return value;
		}
	}

	/// <summary>
	/// Shows an action as its kind and target, for example "File: Setup\setup.exe".
	/// </summary>
	public class ActionParametersConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			ActionParameters action = value as ActionParameters;
			if (destinationType == typeof(string) && action != null)
			{
				if (action[0] == "None" || action[1] == null || action[1] == "")
					return action[0];
				return action[0] + ": " + action[1];
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
