/*
 * Exposes a config object's public properties to tools that work through PropertyDescriptor, such
 * as a property grid. PropertySpecDescriptor forwards each type query, read and write to a
 * reflected PropertyInfo. PropertySpecEventArgs carries no data.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace DALDAREL.Gui.Base.GenericPropertyBag
{
	public class PropertySpecEventArgs : EventArgs
	{
	}

	public class PropertyBag
	{
		/// <summary>
		/// Describes a property of a config; RealType is the declared type of the property.
		/// </summary>
		public class PropertySpecDescriptor : PropertyDescriptor
		{
			private readonly PropertyInfo property;

			/// <summary>
			/// No attributes are passed, so the base descriptor carries only the property name.
			/// </summary>
			public PropertySpecDescriptor(PropertyInfo property) : base(property.Name, null)
			{
				this.property = property;
			}

			public Type RealType { get { return property.PropertyType; } }
			public override Type ComponentType { get { return property.DeclaringType; } }
			public override bool IsReadOnly { get { return !property.CanWrite; } }
			public override Type PropertyType { get { return property.PropertyType; } }
			/// <summary>
			/// Reset is never offered, and ShouldSerializeValue returning false means a property
			/// grid never shows a value as differing from a default.
			/// </summary>
			public override bool CanResetValue(object component) { return false; }
			public override object GetValue(object component) { return property.GetValue(component, null); }
			public override void ResetValue(object component) { }
			public override void SetValue(object component, object value) { property.SetValue(component, value, null); }
			public override bool ShouldSerializeValue(object component) { return false; }
		}
	}
}
