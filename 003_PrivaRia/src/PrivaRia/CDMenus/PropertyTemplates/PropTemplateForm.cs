/*
 * Makes the menu form's title, colour and, while the BackgroundImage flag is on, its background
 * image editable in the property grid and savable with the menu. AddPropertys puts one spec per
 * value into cdMenu.PropBag, and the bag's get and set events come back here, matched by the
 * spec's name. Serialize and Deserialize store the same values under keys prefixed by the form's
 * name, and list each key in meta so that loading can tell which keys exist. The flag gates the
 * image in all three paths, so it must be the same when saving and when loading.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace PrivaRia.CDMenus.PropertyTemplates
{
	/// <summary>
	/// Adapter for the menu form itself: its text, its background colour and, while the
	/// BackgroundImage flag is on, its background image.
	/// </summary>
	public class PropTemplateForm : PropTemplate
	{
		public PropTemplateForm(object aObject, string aCategory)
			: base( aObject, aCategory )
		{
		}

		/// <summary>
		/// Every member below reaches the wrapped object through this cast, so the object given to
		/// the constructor must be a Form.
		/// </summary>
		public Form form
		{
			get { return (Form)fObj; }
			set { fObj = value; }
		}

		public override void AddPropertys()
		{
			// Each default is the form's value at the moment the specs are added. The grid offers
			// Reset only while the current value differs from it, and Reset restores it.
			cdMenu.PropBag.Properties.Add( new PropertySpec( "Text",  typeof( string ), Category, "Window title.", form.Text ) );
			cdMenu.PropBag.Properties.Add( new PropertySpec( "Background Color",  typeof( Color ), Category, "Window colour.", form.BackColor ) );
			if ( BackgroundImage == true )
			{
				// A null default adds no DefaultValueAttribute, so Reset is never offered for the
				// image. "dummy" names no type, so no converter is attached.
				cdMenu.PropBag.Properties.Add( new PropertySpec( "Background Image",  typeof( Image ), Category, "Window picture.",  null, typeof( ImageEditor ), "dummy" ) );
			}
		}

		public override void PropertysGetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{
		 	// The cases must match the names in AddPropertys exactly. A name not listed leaves
		 	// e.Value null.
		 	switch ( e.Property.Name )
		 	{
		 		case "Text":
					e.Value = form.Text;
		 			break;
		 		case "Background Color":
					e.Value = form.BackColor;
		 			break;
		 		case "Background Image":
					e.Value = form.BackgroundImage;
		 			break;
		 	}
		}

		public override void PropertysSetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{
		 	switch ( e.Property.Name )
		 	{
		 		case "Text":
					form.Text = (string)e.Value;
		 			break;
		 		case "Background Color":
					form.BackColor = (Color)e.Value;
		 			break;
		 		case "Background Image":
					form.BackgroundImage = (Image)e.Value;
		 			break;
		 	}
		}

		/// <summary>
		/// SerializationInfo cannot be asked whether a key exists, so meta records every key
		/// written. For a form named Menu1 the keys are Menu1.Text, Menu1.BackColor and
		/// Menu1.BackgroundImage.
		/// </summary>
		public override void Serialize(SerializationInfo info, ArrayList meta)
		{
			info.AddValue(form.Name + ".Text",form.Text);
			meta.Add(form.Name + ".Text");

			info.AddValue(form.Name + ".BackColor",form.BackColor);
			meta.Add(form.Name + ".BackColor");

			if ( BackgroundImage == true )
			{
				info.AddValue(form.Name + ".BackgroundImage",form.BackgroundImage);
				meta.Add(form.Name + ".BackgroundImage");
			}
		}

		public override void Deserialize(SerializationInfo info, ArrayList meta)
		{
			// A key missing from meta leaves the form's current value. Renaming the form changes
			// every key, so values saved under the old name are not found.
			if ( meta.Contains(form.Name + ".Text") )
				form.Text = info.GetString(form.Name + ".Text");
			if ( meta.Contains(form.Name + ".BackColor") )
				form.BackColor = (Color)info.GetValue(form.Name + ".BackColor",typeof(Color));
			// With the flag off, a saved image is skipped here even when its key is present.
			if ( BackgroundImage == true && meta.Contains(form.Name + ".BackgroundImage") )
				form.BackgroundImage = (Image)info.GetValue(form.Name + ".BackgroundImage",typeof(Image));
		}

		/// <summary>
		/// Defaults to true and is not saved itself; set it before the template is used.
		/// </summary>
		public bool BackgroundImage
		{
			get { return fBackgroundImage; }
			set { fBackgroundImage = value; }
		}

		bool fBackgroundImage = true;
	}
}
