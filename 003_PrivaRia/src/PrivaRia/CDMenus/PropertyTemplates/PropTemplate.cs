/*
 * Base class for property templates. It keeps a target object and a category name, and offers
 * empty virtual hooks for adding properties, answering get and set events, and serializing with a
 * metadata list, for subclasses to override.
 */
using PrivaRia.CDMenus.Forms;
using System.Runtime.Serialization;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrivaRia.CDMenus.PropertyTemplates
{
	public class PropTemplate
	{

		protected object fObj;
		protected string fCategory;

		public PropTemplate(object aObject, string aCategory)
		{
			fObj = aObject;
			fCategory = aCategory;
		}

		public virtual void AddPropertys() 
		{
		}

		public virtual void PropertysGetValue(PropertySpecEventArgs e) 
		{
		}

		public virtual void PropertysSetValue(PropertySpecEventArgs e) 
		{
		}

		public virtual void Serialize(SerializationInfo info, ArrayList meta) 
		{
		}

		public virtual void Deserialize(SerializationInfo info, ArrayList meta) 
		{
		}

		public string Category 
		{
			get 
			{
				return fCategory;
			}
			set 
			{
				fCategory = value;
			}
		}

		/// <summary>
		/// This is read on each access, so subclasses see whatever menu CDMenuFactory holds at that
		/// moment rather than one captured at construction.
		/// </summary>
		protected CDMenu cdMenu 
		{
			get 
			{
				return CDMenuFactory.CDMenu;
			}
		}

	}
}
