/*
 * Exposes a PictureBox's background color, background image and image to a property grid and saves
 * them, each under its own switch. Three bool properties, all true by default, let the owner hide
 * an entry. An entry is shown, saved and restored only when its switch is on and no data binding
 * targets the matching control property. AddPropertys, Serialize and Deserialize all test that
 * same condition, so switches should be set before any of them runs. Turning a switch off after
 * saving makes Deserialize ignore the stored key.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace PrivaRia.CDMenus.PropertyTemplates
{
	public class PropTemplatePictureBox : PropTemplate
	{
		public PropTemplatePictureBox(object aObject, string aCategory)
			: base( aObject, aCategory )
		{
		}
		
		public PictureBox pictureBox
		{
			get { return (PictureBox)fObj; }
			set { fObj = value; }
		}

		public override void AddPropertys()
		{
			// Inside this class, BackColor, BackgroundImage and Image are the bool switches
			// declared below; the control's own properties are always reached through pictureBox.
			if ( pictureBox.DataBindings["BackColor"] == null && BackColor == true )
			{
				cdMenu.PropBag.Properties.Add( new PropertySpec( "Background Color",  typeof( Color ), Category, "Text on button.", pictureBox.BackColor ) );
			}
			if ( pictureBox.DataBindings["BackgroundImage"] == null && BackgroundImage == true )
			{
				// Image entries get no default value and are picked with ImageEditor.
				cdMenu.PropBag.Properties.Add( new PropertySpec( "Background Image",  typeof( Image ), Category, "Text on button.",  null, typeof( ImageEditor ), "dummy" ) );
			}
			if ( pictureBox.DataBindings["Image"] == null && Image == true )
			{
				cdMenu.PropBag.Properties.Add( new PropertySpec( "Image",  typeof( Image ), Category, "Text on button.",  null, typeof( ImageEditor ), "dummy" ) );
			}
		}

		public override void PropertysGetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{
		 	switch ( e.Property.Name )
		 	{
		 		case "Background Color":
					e.Value = pictureBox.BackColor;
		 			break;
		 		case "Background Image":
					e.Value = pictureBox.BackgroundImage;
		 			break;
		 		case "Image":
					e.Value = pictureBox.Image;
		 			break;
		 	}
		}

		public override void PropertysSetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{
		 	// Only the three registered display names are handled, and the Color cast needs a
		 	// non-null value.
		 	switch ( e.Property.Name )
		 	{
		 		case "Background Color":
					pictureBox.BackColor = (Color)e.Value;
		 			break;
		 		case "Background Image":
					pictureBox.BackgroundImage = (Image)e.Value;
		 			break;
		 		case "Image":
					pictureBox.Image = (Image)e.Value;
		 			break;
		 	}
		}

		public override void Serialize(SerializationInfo info, ArrayList meta)
		{
			// Keys are the control's Name plus the property name, so a box named picLogo stores
			// "picLogo.BackColor", and each is added to meta.
			if ( pictureBox.DataBindings["BackColor"] == null && BackColor == true )
			{
				info.AddValue(pictureBox.Name + ".BackColor",pictureBox.BackColor);
				meta.Add(pictureBox.Name + ".BackColor");
			}
			if ( pictureBox.DataBindings["BackgroundImage"] == null && BackgroundImage == true )
			{
				info.AddValue(pictureBox.Name + ".BackgroundImage",pictureBox.BackgroundImage);
				meta.Add(pictureBox.Name + ".BackgroundImage");
			}
			if ( pictureBox.DataBindings["Image"] == null && Image == true )
			{
				info.AddValue(pictureBox.Name + ".Image",pictureBox.Image);
				meta.Add(pictureBox.Name + ".Image");
			}
		}

		public override void Deserialize(SerializationInfo info, ArrayList meta)
		{
			// All three tests must pass: no binding, the switch on, and the key saved. With
			// BackColor switched off, for example, a stored "picLogo.BackColor" is ignored.
			if ( pictureBox.DataBindings["BackColor"] == null && BackColor == true && meta.Contains(pictureBox.Name + ".BackColor") )
				pictureBox.BackColor = (Color)info.GetValue(pictureBox.Name + ".BackColor",typeof(Color));
			if ( pictureBox.DataBindings["BackgroundImage"] == null && BackgroundImage == true && meta.Contains(pictureBox.Name + ".BackgroundImage") )
				pictureBox.BackgroundImage = (Image)info.GetValue(pictureBox.Name + ".BackgroundImage",typeof(Image));
			if ( pictureBox.DataBindings["Image"] == null && Image == true && meta.Contains(pictureBox.Name + ".Image") )
				pictureBox.Image = (Image)info.GetValue(pictureBox.Name + ".Image",typeof(Image));
		}

		/// <summary>
		/// Switches whether the control's background color is offered, saved and restored; it is
		/// not the color itself.
		/// </summary>
		public bool BackColor
		{
			get { return fBackColor; }
			set { fBackColor = value; }
		}

		public bool BackgroundImage
		{
			get { return fBackgroundImage; }
			set { fBackgroundImage = value; }
		}

		public bool Image
		{
			get { return fImage; }
			set { fImage = value; }
		}

		/// <summary>
		/// All switches start true, so by default all three entries appear wherever no binding
		/// blocks them.
		/// </summary>
		bool fBackColor = true;
		bool fBackgroundImage = true;
		bool fImage = true;
	}
}
