/*
 * Exposes a TaskPane's three gradient settings (start colour, end colour and direction) as
 * editable properties and saves and restores them. AddPropertys registers three PropertySpecs.
 * Their names are the keys that PropertysGetValue and PropertysSetValue switch on, so the strings
 * must match exactly. Serialize writes each value under a key prefixed with the pane's Name and
 * records that key in meta. Deserialize restores only the keys it finds in meta and leaves any
 * other setting as it is.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using XPExplorerBar;

namespace PrivaRia.CDMenus.PropertyTemplates
{
	public class PropTemplateXPTaskPane : PropTemplate
	{
		public PropTemplateXPTaskPane(object aObject, string aCategory) : base(aObject, aCategory)
		{
		}

		/// <summary>
		/// The getter casts on every read, so wrapping an object that is not a TaskPane throws
		/// InvalidCastException as soon as any member here touches XPTaskPane.
		/// </summary>
		public XPExplorerBar.TaskPane XPTaskPane
		{
			get { return (TaskPane)fObj; }
			set { fObj = value; }
		}

		#region "PropTemplate Overrides"
		/// <summary>
		/// Each spec takes the pane's current setting as its value when this runs.
		/// </summary>
		public override void AddPropertys()
		{
			// Start Color PropertySpec
			cdMenu.PropBag.Properties.Add(new PropertySpec("Start Color", typeof(System.Drawing.Color), Category, "Text on button.", XPTaskPane.CustomSettings.GradientStartColor));
			// End Color PropertySpec
			cdMenu.PropBag.Properties.Add(new PropertySpec("End Color", typeof(System.Drawing.Color), Category, "Text on button.", XPTaskPane.CustomSettings.GradientEndColor));
			// Gradient PropertySpec
			cdMenu.PropBag.Properties.Add(new PropertySpec("Gradient", typeof(LinearGradientMode), Category, "Text on button.", XPTaskPane.CustomSettings.GradientDirection));
		}

		public override void PropertysGetValue(PropertySpecEventArgs e)
		{
			// Any property name not listed falls through and leaves e.Value unchanged.
			switch (e.Property.Name)
			{
				case "Start Color":
					e.Value = XPTaskPane.CustomSettings.GradientStartColor;
					break;
				case "End Color":
					e.Value = XPTaskPane.CustomSettings.GradientEndColor;
					break;
				case "Gradient":
					e.Value = XPTaskPane.CustomSettings.GradientDirection;
					break;
			}
		}

		public override void PropertysSetValue(PropertySpecEventArgs e)
		{
			// The casts expect a Color or a LinearGradientMode for the matching name, and any
			// other name is ignored.
			switch (e.Property.Name)
			{
				case "Start Color":
					XPTaskPane.CustomSettings.GradientStartColor = (Color)e.Value;
					break;
				case "End Color":
					XPTaskPane.CustomSettings.GradientEndColor = (Color)e.Value;
					break;
				case "Gradient":
					XPTaskPane.CustomSettings.GradientDirection = (LinearGradientMode)e.Value;
					break;
			}
		}

		/// <summary>
		/// For a pane named tp1 the first key is tp1.CustomSettings.GradientStartColor. AddValue
		/// throws SerializationException on a duplicate name, so two panes with the same Name
		/// cannot share one info.
		/// </summary>
		public override void Serialize(SerializationInfo info, ArrayList meta)
		{
			// Now Add the custom TaskPane Serialization
			info.AddValue(XPTaskPane.Name + ".CustomSettings.GradientStartColor", XPTaskPane.CustomSettings.GradientStartColor);
			meta.Add(XPTaskPane.Name + ".CustomSettings.GradientStartColor");

			info.AddValue(XPTaskPane.Name + ".CustomSettings.GradientEndColor", XPTaskPane.CustomSettings.GradientEndColor);
			meta.Add(XPTaskPane.Name + ".CustomSettings.GradientEndColor");

			info.AddValue(XPTaskPane.Name + ".CustomSettings.GradientDirection", XPTaskPane.CustomSettings.GradientDirection);
			meta.Add(XPTaskPane.Name + ".CustomSettings.GradientDirection");

		}

		/// <summary>
		/// Checking meta before each GetValue matters because GetValue throws
		/// SerializationException for a name that is absent. Data saved without one of these
		/// settings therefore still loads.
		/// </summary>
		public override void Deserialize(SerializationInfo info, ArrayList meta)
		{
			// Now get Custom TaskPane Properties
			if (meta.Contains(XPTaskPane.Name + ".CustomSettings.GradientStartColor"))
			{
				XPTaskPane.CustomSettings.GradientStartColor = (System.Drawing.Color)info.GetValue(XPTaskPane.Name + ".CustomSettings.GradientStartColor", typeof(System.Drawing.Color));
			}

			if (meta.Contains(XPTaskPane.Name + ".CustomSettings.GradientEndColor"))
			{
				XPTaskPane.CustomSettings.GradientEndColor = (System.Drawing.Color)info.GetValue(XPTaskPane.Name + ".CustomSettings.GradientEndColor", typeof(System.Drawing.Color));
			}

			if (meta.Contains(XPTaskPane.Name + ".CustomSettings.GradientDirection"))
			{
				XPTaskPane.CustomSettings.GradientDirection = (LinearGradientMode)info.GetValue(XPTaskPane.Name + ".CustomSettings.GradientDirection", typeof(LinearGradientMode));
			}

		}

		#endregion
	}
}
