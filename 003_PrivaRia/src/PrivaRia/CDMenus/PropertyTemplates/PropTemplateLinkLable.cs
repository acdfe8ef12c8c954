/*
 * Edits and saves a LinkLabel's text, font and three colors through a property grid. Grid names
 * map to control properties: "Font Active Color" to ActiveLinkColor, "Font Link Color" to
 * LinkColor and "Background Color" to BackColor. Saved keys use the control's Name plus the
 * property name instead, so a link named lnkHelp yields lnkHelp.Text, lnkHelp.ActiveLinkColor,
 * lnkHelp.LinkColor, lnkHelp.Font and lnkHelp.BackColor. Text appears in the grid and in saved
 * data only when no binding targets it. Deserialize restores each property only when its key is in
 * meta.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace PrivaRia.CDMenus.PropertyTemplates
{
	public class PropTemplateLinkLable : PropTemplate
	{
		public PropTemplateLinkLable(object aObject, string aCategory)
			: base( aObject, aCategory )
		{
		}


		public LinkLabel LinkLabel
		{
			get { return (LinkLabel)fObj; }
			set { fObj = value; }
		}

		public override void AddPropertys()
		{
			// A Text property bound through DataBindings is neither shown here nor saved by
			// Serialize.
			if ( LinkLabel.DataBindings["Text"] == null )
			{
				cdMenu.PropBag.Properties.Add( new PropertySpec( "Text",  typeof( string ), Category, "Text on button.", LinkLabel.Text ) );
			}

			cdMenu.PropBag.Properties.Add( new PropertySpec( "Font",  typeof( Font ), Category, "Text on button.", LinkLabel.Font ) );
			// Each default is the control's value at the moment AddPropertys runs, not a fixed
			// constant.
			cdMenu.PropBag.Properties.Add( new PropertySpec( "Font Active Color",  typeof( Color ), Category, "Text on button.", LinkLabel.ActiveLinkColor ) );
			cdMenu.PropBag.Properties.Add( new PropertySpec( "Font Link Color",  typeof( Color ), Category, "Text on button.", LinkLabel.LinkColor ) );
			cdMenu.PropBag.Properties.Add( new PropertySpec( "Background Color",  typeof( Color ), Category, "Text on button.", LinkLabel.BackColor ) );
		}

		public override void PropertysGetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{
		 	switch ( e.Property.Name )
		 	{
		 		case "Text":
					e.Value = LinkLabel.Text;
		 			break;
		 		case "Font":
					e.Value = LinkLabel.Font;
		 			break;
		 		case "Font Active Color":
					e.Value = LinkLabel.ActiveLinkColor;
		 			break;
		 		case "Font Link Color":
					e.Value = LinkLabel.LinkColor;
		 			break;
		 		case "Background Color":
					e.Value = LinkLabel.BackColor;
		 			break;
		 	}
		}

		public override void PropertysSetValue(System.Windows.Forms.PropertySpecEventArgs e)
		{

		 	// Each case assigns straight to the live control, and a name with no matching case
		 	// changes nothing. Display names here must match AddPropertys and the get handler
		 	// exactly.
		 	switch ( e.Property.Name )
		 	{
		 		case "Text":
					LinkLabel.Text = (string)e.Value;
		 			break;
		 		case "Font":
					LinkLabel.Font = (Font)e.Value;
		 			break;
		 		case "Font Active Color":
					LinkLabel.ActiveLinkColor = (Color)e.Value;
		 			break;
		 		case "Font Link Color":
					LinkLabel.LinkColor = (Color)e.Value;
		 			break;
		 		case "Background Color":
					LinkLabel.BackColor = (Color)e.Value;
		 			break;
		 	}
		}

		public override void Serialize(SerializationInfo info, ArrayList meta)
		{
			// The Text key exists only for unbound links. Every other key is always written, so
			// after a save all four non-text keys are in meta.
			if ( LinkLabel.DataBindings["Text"] == null )
			{
			    info.AddValue(LinkLabel.Name + ".Text",LinkLabel.Text);
			    meta.Add(LinkLabel.Name + ".Text");
			}

		    info.AddValue(LinkLabel.Name + ".ActiveLinkColor",LinkLabel.ActiveLinkColor);
		    meta.Add(LinkLabel.Name + ".ActiveLinkColor");

		    info.AddValue(LinkLabel.Name + ".LinkColor",LinkLabel.LinkColor);
		    meta.Add(LinkLabel.Name + ".LinkColor");

		    info.AddValue(LinkLabel.Name + ".Font",LinkLabel.Font);
		    meta.Add(LinkLabel.Name + ".Font");

		    info.AddValue(LinkLabel.Name + ".BackColor",LinkLabel.BackColor);
		    meta.Add(LinkLabel.Name + ".BackColor");
		}

		public override void Deserialize(SerializationInfo info, ArrayList meta)
		{
			// Text is restored whenever its key is present, with no binding check; leaving the key
			// out in Serialize is what protects bound text.
			if ( meta.Contains(LinkLabel.Name + ".Text") )
			    LinkLabel.Text = info.GetString(LinkLabel.Name + ".Text");
			if ( meta.Contains(LinkLabel.Name + ".Font") )
			    LinkLabel.Font = (Font)info.GetValue(LinkLabel.Name + ".Font",typeof(Font));
			if ( meta.Contains(LinkLabel.Name + ".ActiveLinkColor") )
			    LinkLabel.ActiveLinkColor = (Color)info.GetValue(LinkLabel.Name + ".ActiveLinkColor",typeof(Color));
			if ( meta.Contains(LinkLabel.Name + ".LinkColor") )
			    LinkLabel.LinkColor = (Color)info.GetValue(LinkLabel.Name + ".LinkColor",typeof(Color));
			if ( meta.Contains(LinkLabel.Name + ".BackColor") )
			    LinkLabel.BackColor = (Color)info.GetValue(LinkLabel.Name + ".BackColor",typeof(Color));
		}
	};
}
