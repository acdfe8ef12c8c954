/*
 * Binds a Label's text, font and colors to a property grid and round-trips them through a
 * SerializationInfo. The grid names "Font Color" and "Background Color" map to ForeColor and
 * BackColor. Saved keys use the control's Name plus the real property name, so a label named
 * lblTitle stores "lblTitle.ForeColor". Text is offered and saved only when nothing is data-bound
 * to it. Every key written is also listed in meta, and Deserialize restores a property only when
 * its key is listed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace PrivaRia.CDMenus.PropertyTemplates
{
	public class PropTemplateLable : PropTemplate
	{
		public PropTemplateLable(object aObject, string aCategory)
			: base( aObject, aCategory )
		{
		}


		public Label Label
		{
			get { return (Label)fObj; }
			set { fObj = value; }
		}

		public override void AddPropertys()
		{
			// This is the same binding test Serialize uses, which keeps the grid entries and the
			// saved data in step.
			if ( Label.DataBindings["Text"] == null )
			{
				cdMenu.PropBag.Properties.Add( new PropertySpec( "Text",  typeof( string ), Category, "Text on button.", Label.Text ) );
			}

			cdMenu.PropBag.Properties.Add( new PropertySpec( "Font",  typeof( Font ), Category, "Text on button.", Label.Font ) );
			cdMenu.PropBag.Properties.Add( new PropertySpec( "Font Color",  typeof( Color ), Category, "Text on button.", Label.ForeColor ) );
			cdMenu.PropBag.Properties.Add( new PropertySpec( "Background Color",  typeof( Color ), Category, "Text on button.", Label.BackColor ) );
		}

		public override void PropertysGetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{
		 	switch ( e.Property.Name )
		 	{
		 		case "Text":
					e.Value = Label.Text;
		 			break;
		 		case "Font":
					e.Value = Label.Font;
		 			break;
		 		case "Font Color":
					e.Value = Label.ForeColor;
		 			break;
		 		case "Background Color":
					e.Value = Label.BackColor;
		 			break;
		 	}
		}

		/// <summary>
		/// The casts follow the spec types registered in AddPropertys: string for Text, Font for
		/// Font, and Color for both colors.
		/// </summary>
		public override void PropertysSetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{
		 	switch ( e.Property.Name )
		 	{
		 		case "Text":
					Label.Text = (string)e.Value;
		 			break;
		 		case "Font":
					Label.Font = (Font)e.Value;
		 			break;
		 		case "Font Color":
					Label.ForeColor = (Color)e.Value;
		 			break;
		 		case "Background Color":
					Label.BackColor = (Color)e.Value;
		 			break;
		 	}
		}

		public override void Serialize(SerializationInfo info, ArrayList meta)
		{
			if ( Label.DataBindings["Text"] == null )
			{
			    info.AddValue(Label.Name + ".Text",Label.Text);
			    meta.Add(Label.Name + ".Text");
			}

		    // Values are written in a different order than Deserialize reads them. This is
		    // harmless because every value is fetched by key.
		    info.AddValue(Label.Name + ".ForeColor",Label.ForeColor);
		    meta.Add(Label.Name + ".ForeColor");

		    info.AddValue(Label.Name + ".Font",Label.Font);
		    meta.Add(Label.Name + ".Font");

		    info.AddValue(Label.Name + ".BackColor",Label.BackColor);
		    meta.Add(Label.Name + ".BackColor");
		}

		public override void Deserialize(SerializationInfo info, ArrayList meta)
		{
			// There is no binding check here; a bound label keeps its text only because Serialize
			// left out the Text key.
			if ( meta.Contains(Label.Name + ".Text") )
			    Label.Text = info.GetString(Label.Name + ".Text");
			if ( meta.Contains(Label.Name + ".Font") )
			    Label.Font = (Font)info.GetValue(Label.Name + ".Font",typeof(Font));
			if ( meta.Contains(Label.Name + ".ForeColor") )
			    Label.ForeColor = (Color)info.GetValue(Label.Name + ".ForeColor",typeof(Color));
			if ( meta.Contains(Label.Name + ".BackColor") )
			    Label.BackColor = (Color)info.GetValue(Label.Name + ".BackColor",typeof(Color));
		}
	};
}
