/*
 * Lets a property grid edit a Button's Text and Font, and saves both into a SerializationInfo.
 * Text is offered and saved only while no data binding targets it, which leaves bound text to its
 * binding; Font is always handled. Keys are the button's Name plus ".Text" or ".Font", and each is
 * also added to meta. Deserialize restores a value only when its key is listed there.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace PrivaRia.CDMenus.PropertyTemplates
{
	public class PropTemplateButton : PropTemplate
	{
		public PropTemplateButton(object aObject, string aCategory)
			: base( aObject, aCategory )
		{
		}

		
		public Button button
		{
			get { return (Button)fObj; }
			set { fObj = value; }
		}

		public override void AddPropertys()
		{
			// DataBindings["Text"] is null when nothing binds the Text property, which is the only
			// case in which the grid offers Text.
			if ( button.DataBindings["Text"] == null )
			{
				cdMenu.PropBag.Properties.Add( new PropertySpec( "Text",  typeof( string ), Category, "Text on button.", button.Text ) );
			}
			cdMenu.PropBag.Properties.Add( new PropertySpec( "Font",  typeof( Font ), Category, "Text on button.", button.Font ) );
		}

		public override void PropertysGetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{
		 	switch ( e.Property.Name )
		 	{
		 		case "Text":
					e.Value = button.Text;
		 			break;
		 		case "Font":
					e.Value = button.Font;
		 			break;
		 	}
		}

		public override void PropertysSetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{

		 	// Names that match no case are ignored. The casts rely on the grid supplying a string
		 	// for Text and a Font for Font, as registered in AddPropertys.
		 	switch ( e.Property.Name )
		 	{
		 		case "Text":
					button.Text = (string)e.Value;
		 			break;
		 		case "Font":
					button.Font = (Font)e.Value;
		 			break;
		 	}
		}

		public override void Serialize(SerializationInfo info, ArrayList meta)
		{
			if ( button.DataBindings["Text"] == null )
			{
			    info.AddValue(button.Name + ".Text",button.Text);
			    meta.Add(button.Name + ".Text");
			}

		    info.AddValue(button.Name + ".Font",button.Font);
		    meta.Add(button.Name + ".Font");
		}

		public override void Deserialize(SerializationInfo info, ArrayList meta)
		{
			// This restore has no binding check; a bound button keeps its text only because
			// Serialize never wrote the Text key.
			if ( meta.Contains(button.Name + ".Text") )
			    button.Text = info.GetString(button.Name + ".Text");

			if ( meta.Contains(button.Name + ".Font") )
			    button.Font = (Font)info.GetValue(button.Name + ".Font",typeof(Font));
		}
	}
}
