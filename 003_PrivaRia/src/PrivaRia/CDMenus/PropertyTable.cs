/*
 * Stores property values in a Hashtable keyed by property name. Values set through the string
 * indexer and values edited through PropertyBag's get and set events share this one store, and a
 * missing key reads as null.
 */
using System.Windows.Forms;

namespace PrivaRia.CDMenus
{
	public class PropertyTable : PropertyBag 
	{
		private System.Collections.Hashtable propValues;

		public PropertyTable() 
		{
			propValues = new System.Collections.Hashtable();
		}

		public object this[string key]
		{
			get
			{
				return propValues[key];
			}
			set
			{
				propValues[key] = value;
			}
		}

		protected override void OnGetValue(PropertySpecEventArgs e)
		{
			e.Value = propValues[e.Property.Name];
			base.OnGetValue (e);
		}

		protected override void OnSetValue(PropertySpecEventArgs e)
		{
			propValues[e.Property.Name] = e.Value;
			base.OnSetValue (e);
		}
	}
}
