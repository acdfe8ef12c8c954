using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using PrivaRia.CDMenus;

namespace System.Windows.Forms
{
	/// <summary>
	/// One property of a PropertyBag: its name, type, category, description and default, and the
	/// editor and converter the property grid uses for it.
	/// </summary>
	public class PropertySpec
	{
		private string fName;
		private Type fType;
		private string fCategory;
		private string fDescription;
		private object fDefaultValue;
		private Type fEditorType;
		private Type fConverterType;

		public PropertySpec(string name, Type type, string category, string description, object defaultValue)
		{
			fName = name;
			fType = type;
			fCategory = category;
			fDescription = description;
			fDefaultValue = defaultValue;
		}

		public PropertySpec(string name, Type type, string category, string description, object defaultValue, Type editorType, Type converterType)
			: this(name, type, category, description, defaultValue)
		{
			fEditorType = editorType;
			fConverterType = converterType;
		}

		/// <summary>
		/// The converter is named by its type name; a name no type has, such as "dummy", names none.
		/// </summary>
		public PropertySpec(string name, Type type, string category, string description, object defaultValue, Type editorType, string converterTypeName)
			: this(name, type, category, description, defaultValue, editorType, Type.GetType(converterTypeName))
		{
		}

		public string Name
		{
			get { return fName; }
		}

		public Type Type
		{
			get { return fType; }
		}

		public string Category
		{
			get { return fCategory; }
		}

		public string Description
		{
			get { return fDescription; }
		}

		public object DefaultValue
		{
			get { return fDefaultValue; }
		}

		public Type EditorType
		{
			get { return fEditorType; }
		}

		public Type ConverterType
		{
			get { return fConverterType; }
		}
	}

	/// <summary>
	/// Carries the property asked for or set, and its value.
	/// </summary>
	public class PropertySpecEventArgs : EventArgs
	{
		private PropertySpec fProperty;
		private object fValue;

		public PropertySpecEventArgs(PropertySpec property, object value)
		{
			fProperty = property;
			fValue = value;
		}

		public PropertySpec Property
		{
			get { return fProperty; }
		}

		public object Value
		{
			get { return fValue; }
			set { fValue = value; }
		}
	}

	/// <summary>
	/// An object whose properties are the PropertySpecs in Properties. A PropertyGrid shows each
	/// spec as a property; its value is read through GetValue and written through SetValue.
	/// </summary>
	public class PropertyBag : ICustomTypeDescriptor
	{
		private ArrayList fProperties = new ArrayList();

		public event PropertySpecEventHandler GetValue;
		public event PropertySpecEventHandler SetValue;

		public ArrayList Properties
		{
			get { return fProperties; }
		}

		protected virtual void OnGetValue(PropertySpecEventArgs e)
		{
			if (GetValue != null)
				GetValue(this, e);
		}

		protected virtual void OnSetValue(PropertySpecEventArgs e)
		{
			if (SetValue != null)
				SetValue(this, e);
		}

		#region ICustomTypeDescriptor

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptor[] descriptors = new PropertyDescriptor[fProperties.Count];
			for (int i = 0; i < fProperties.Count; i++)
				descriptors[i] = new PropertySpecDescriptor((PropertySpec)fProperties[i], this);
			return new PropertyDescriptorCollection(descriptors);
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(new Attribute[0]);
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return null;
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		#endregion

		/// <summary>
		/// Describes one spec to the grid, with the spec's category, description, default, editor
		/// and converter as attributes. Named by category and name, since the grid finds a row's
		/// property by its name; the row shows the spec's name.
		/// </summary>
		private class PropertySpecDescriptor : PropertyDescriptor
		{
			private PropertySpec fSpec;
			private PropertyBag fBag;

			public PropertySpecDescriptor(PropertySpec spec, PropertyBag bag)
				: base(spec.Category + "." + spec.Name, SpecAttributes(spec))
			{
				fSpec = spec;
				fBag = bag;
			}

			private static Attribute[] SpecAttributes(PropertySpec spec)
			{
				ArrayList attributes = new ArrayList();
				attributes.Add(new CategoryAttribute(spec.Category));
				attributes.Add(new DescriptionAttribute(spec.Description));
				if (spec.DefaultValue != null)
					attributes.Add(new DefaultValueAttribute(spec.DefaultValue));
				if (spec.EditorType != null)
					attributes.Add(new EditorAttribute(spec.EditorType, typeof(UITypeEditor)));
				if (spec.ConverterType != null)
					attributes.Add(new TypeConverterAttribute(spec.ConverterType));
				return (Attribute[])attributes.ToArray(typeof(Attribute));
			}

			public override string DisplayName
			{
				get { return fSpec.Name; }
			}

			public override Type ComponentType
			{
				get { return typeof(PropertyBag); }
			}

			public override bool IsReadOnly
			{
				get { return false; }
			}

			public override Type PropertyType
			{
				get { return fSpec.Type; }
			}

			public override object GetValue(object component)
			{
				PropertySpecEventArgs e = new PropertySpecEventArgs(fSpec, null);
				fBag.OnGetValue(e);
				return e.Value;
			}

			public override void SetValue(object component, object value)
			{
				fBag.OnSetValue(new PropertySpecEventArgs(fSpec, value));
			}

			public override bool CanResetValue(object component)
			{
				return fSpec.DefaultValue != null && !fSpec.DefaultValue.Equals(GetValue(component));
			}

			public override void ResetValue(object component)
			{
				SetValue(component, fSpec.DefaultValue);
			}

			public override bool ShouldSerializeValue(object component)
			{
				return CanResetValue(component);
			}
		}
	}
}
