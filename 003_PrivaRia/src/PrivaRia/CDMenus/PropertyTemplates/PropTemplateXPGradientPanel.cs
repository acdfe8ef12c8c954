/*
 * Edits and saves an XPGradientPanel's start color, end color, gradient direction and watermark
 * image. Start Color, End Color and Gradient are always offered and saved; Watermark is handled
 * only when no data binding targets it. Deserialize repeats that binding check, so a bound
 * watermark is never overwritten even if a saved key exists. Keys are the panel's Name plus the
 * property name, each is also listed in meta, and values are read back only when listed.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using SteepValley.Windows.Forms;

namespace PrivaRia.CDMenus.PropertyTemplates
{
	public class PropTemplateXPGradientPanel : PropTemplate
	{
		public PropTemplateXPGradientPanel(object aObject, string aCategory)
			: base( aObject, aCategory )
		{
		}

		public XPGradientPanel GradientPanel
		{
			get { return (XPGradientPanel)fObj; }
			set { fObj = value; }
		}


		public override void AddPropertys()
		{
			// Defaults are the panel's current values at registration time. The Watermark spec
			// below has no default and uses ImageEditor.
			cdMenu.PropBag.Properties.Add( new PropertySpec( "Start Color",  typeof( Color ), Category, "Text on button.", GradientPanel.StartColor ) );
			cdMenu.PropBag.Properties.Add( new PropertySpec( "End Color",  typeof( Color ), Category, "Text on button.", GradientPanel.EndColor ) );
			// Gradient is typed as LinearGradientMode, so the grid can offer that enum's values.
			cdMenu.PropBag.Properties.Add( new PropertySpec( "Gradient",  typeof( LinearGradientMode ), Category, "Text on button.", GradientPanel.Gradient ) );
			if ( GradientPanel.DataBindings["Watermark"] == null )
			{
				cdMenu.PropBag.Properties.Add( new PropertySpec( "Watermark",  typeof( Image ), Category, "Text on button.", null, typeof( ImageEditor ), "dummy" ) );
			}
		}

		public override void PropertysGetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{
		 	switch ( e.Property.Name )
		 	{
		 		case "Start Color":
					e.Value = GradientPanel.StartColor;
		 			break;
		 		case "End Color":
					e.Value = GradientPanel.EndColor;
		 			break;
		 		case "Gradient":
					e.Value = GradientPanel.Gradient;
		 			break;
		 		case "Watermark":
					e.Value = GradientPanel.Watermark;
		 			break;
		 	}
		}

		public override void PropertysSetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{

		 	// The display names "Start Color" and "End Color" must match AddPropertys and the get
		 	// handler. The saved keys are separate and use StartColor and EndColor.
		 	switch ( e.Property.Name )
		 	{
		 		case "Start Color":
					GradientPanel.StartColor = (Color)e.Value;
		 			break;
		 		case "End Color":
					GradientPanel.EndColor = (Color)e.Value;
		 			break;
		 		case "Gradient":
					GradientPanel.Gradient = (LinearGradientMode)e.Value;
		 			break;
		 		case "Watermark":
					GradientPanel.Watermark = (Image)e.Value;
		 			break;
		 	}
		}

		public override void Serialize(SerializationInfo info, ArrayList meta)
		{
		 	info.AddValue(GradientPanel.Name + ".StartColor",GradientPanel.StartColor);
		    meta.Add(GradientPanel.Name + ".StartColor");

		    info.AddValue(GradientPanel.Name + ".EndColor",GradientPanel.EndColor);
		    meta.Add(GradientPanel.Name + ".EndColor");

		    // Gradient is stored as the enum value and read back with typeof(LinearGradientMode),
		    // so both sides must keep the same type.
		    info.AddValue(GradientPanel.Name + ".Gradient",GradientPanel.Gradient);
		    meta.Add(GradientPanel.Name + ".Gradient");

			if ( GradientPanel.DataBindings["Watermark"] == null )
			{
				info.AddValue(GradientPanel.Name + ".Watermark",GradientPanel.Watermark);
				meta.Add(GradientPanel.Name + ".Watermark");
			}
		}

		public override void Deserialize(SerializationInfo info, ArrayList meta)
		{
			if ( meta.Contains(GradientPanel.Name + ".StartColor") )
				GradientPanel.StartColor = (Color)info.GetValue(GradientPanel.Name + ".StartColor",typeof(Color));

			if ( meta.Contains(GradientPanel.Name + ".EndColor") )
				GradientPanel.EndColor = (Color)info.GetValue(GradientPanel.Name + ".EndColor",typeof(Color));

			if ( meta.Contains(GradientPanel.Name + ".Gradient") )
				GradientPanel.Gradient = (LinearGradientMode)info.GetValue(GradientPanel.Name + ".Gradient",typeof(LinearGradientMode));

			// Unlike the label and button templates, this restore also checks the binding, so a
			// Watermark bound after saving is left alone.
			if ( GradientPanel.DataBindings["Watermark"] == null && meta.Contains(GradientPanel.Name + ".Watermark") )
				GradientPanel.Watermark = (Image)info.GetValue(GradientPanel.Name + ".Watermark",typeof(Image));
		}
	
	}
}
