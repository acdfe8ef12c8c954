/*
 * Exposes one ActionParameters object as a single property-grid entry and saves its parameter
 * array. The entry is registered under the action's own Name, and the get and set handlers match
 * on that same name. Serialize stores Parameters under Category plus "." plus Name and lists that
 * key in meta, so Deserialize can skip it when it is absent.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;
using PrivaRia.CDMenus.Forms;
using PrivaRia.CDMenus.TypeEditors;

namespace PrivaRia.CDMenus.PropertyTemplates
{
	public class PropTemplateAction : PropTemplate
	{
		public PropTemplateAction(object aObject, string aCategory)
			: base( aObject, aCategory )
		{
		}

		public ActionParameters Action
		{
			get { return (ActionParameters)fObj; }
			set { fObj = value; }
		}

		public override void AddPropertys()
		{
            ActionParameters initalAction = new ActionParameters();
            initalAction[0] = "None";
            // The grid's default is a fresh ActionParameters whose slot 0 holds "None". Editing
            // goes through ActionTypeEditor, and ActionParametersConverter supplies the display.
            cdMenu.PropBag.Properties.Add( new PropertySpec( Action.Name,  typeof( ActionParameters ), Category, "On autorun.", initalAction, typeof(  PrivaRia.CDMenus.TypeEditors.ActionTypeEditor ), typeof( ActionParametersConverter ) ) );
		}

		public override void PropertysGetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{
            if ( e.Property.Name == Action.Name )
				e.Value = Action;
		}

		public override void PropertysSetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{
			// fObj is not reassigned here; instead CopyParameters is called on the edited value
			// with the held Action as its argument.
			if ( e.Property.Name == Action.Name )
				((ActionParameters)e.Value).CopyParameters( Action );
		}

		public override void Serialize(SerializationInfo info, ArrayList meta)
		{
			info.AddValue(Category + "." + Action.Name,Action.Parameters);
			meta.Add(Category + "." + Action.Name);
		}

		public override void Deserialize(SerializationInfo info, ArrayList meta)
		{
			// With category "Menu" and name "Run" the key is "Menu.Run"; if it is not in meta, the
			// current Parameters are kept.
			if ( meta.Contains(Category + "." + Action.Name) )
				Action.Parameters = (string[])info.GetValue(Category + "." + Action.Name,typeof(string[]));
		}
	}
}
