/*
 * Presents a CDOptions object in a property grid under a fixed "Options" category and saves its
 * icon and autorun action. AddPropertys registers Autorun, Info and CD Icon entries, each with a
 * custom editor and no default value. The get and set handlers cover CD Icon and Autorun.
 * Serialize writes the Icon and the Autorun parameter array under "Options.Icon" and
 * "Options.Autorun" and lists both keys in meta; Deserialize reads back only the keys it finds
 * there.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization ;
using System.Windows.Forms;
using PrivaRia.CDMenus.Forms;
using PrivaRia.CDMenus.TypeEditors;

namespace PrivaRia.CDMenus.PropertyTemplates
{
	public class PropTemplateCDOptions : PropTemplate
	{
		public PropTemplateCDOptions(object aObject, string aCategory)
			: base( aObject, aCategory )
		{
			// This overwrites whatever category the caller passed, so both the grid heading and
			// every key prefix become "Options".
			fCategory = "Options";
		}

		public CDOptions cdOptions
		{
			get { return (CDOptions)fObj; }
			set { fObj = value; }
		}

		public override void AddPropertys()
		{
            cdMenu.PropBag.Properties.Add( new PropertySpec( "Autorun",  typeof( ActionParameters ), Category, "On autorun.", null, typeof(  PrivaRia.CDMenus.TypeEditors.ActionTypeEditor ), typeof( ActionParametersConverter ) ) );
			cdMenu.PropBag.Properties.Add( new PropertySpec( "Info",  typeof( PrivaRia.CDMenus.Forms.CDMenu ), Category, "Informations about CDMenu.", null, typeof( PrivaRia.CDMenus.TypeEditors.CDMenuInfoTypeEditor ), typeof( PrivaRia.CDMenus.TypeEditors.CDMenuInfoConverter ) ) );
			cdMenu.PropBag.Properties.Add( new PropertySpec( "CD Icon",  typeof( Icon ), Category, "", null, typeof( System.Drawing.Design.IconEditor ), "dummy" ) );
		}

		public override void PropertysGetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{
		 	switch ( e.Property.Name )
		 	{
		 		case "CD Icon":
					e.Value = cdOptions.Icon;
		 			break;
		 		case "Autorun":
					e.Value = cdOptions.Autorun;
		 			break;
		 	}
		}

		public override void PropertysSetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{
		 	switch ( e.Property.Name )
		 	{
		 		case "CD Icon":
					cdOptions.Icon = (Icon)e.Value;
		 			break;
		 		case "Autorun":
					// The Autorun reference itself is replaced with the edited object, rather than
					// having parameters copied into it.
					cdOptions.Autorun = (ActionParameters)e.Value;
		 			break;
		 	}
		}

		public override void Serialize(SerializationInfo info, ArrayList meta)
		{
			info.AddValue(Category + ".Icon",cdOptions.Icon);
			meta.Add(Category + ".Icon");

			info.AddValue(Category + ".Autorun",cdOptions.Autorun.Parameters);
			meta.Add(Category + ".Autorun");
		}

		public override void Deserialize(SerializationInfo info, ArrayList meta)
		{
			// Parameters are written into the existing Autorun object, so cdOptions.Autorun must
			// already be non-null; Serialize likewise reads Autorun.Parameters.
			if ( meta.Contains(Category + ".Autorun") )
				cdOptions.Autorun.Parameters = (string[])info.GetValue(Category + ".Autorun",typeof(string[]));

			if ( meta.Contains(Category + ".Icon") )
				cdOptions.Icon = (Icon)info.GetValue(Category + ".Icon",typeof(Icon));
		}
	}
}
