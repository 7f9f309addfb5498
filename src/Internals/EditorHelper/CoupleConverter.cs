/*
 * Lets a property grid show a Couple<T> as a single editable text such as "3, 4" and also expand
 * it into First and Second sub-properties. Text is split on the first character of the culture's
 * list separator, and each part becomes a T through Convert.ChangeType. Formatting writes that
 * same separator followed by a space, so what ConvertTo writes, ConvertFrom can read back.
 * CreateInstance rebuilds a new value from the edited First and Second entries.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Miyagi.Core;

namespace Miyagi.Internals.EditorHelper
{
	internal class CoupleConverter<T> : ExpandableObjectConverter where T : struct, IEquatable<T>
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type destinationType)
		{
			// Despite its name, the parameter is the source type being asked about; strings are
			// accepted on top of whatever the base converter allows.
			if (destinationType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, destinationType);
		}
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			string s = value as string;
			object result = null;
			if (!String.IsNullOrEmpty(s))
			{
				// Whitespace-only text passes the check above, trims to empty, splits into a
				// single part and so yields null.
				s = s.Trim();

				if (culture == null)
				{
					culture = System.Globalization.CultureInfo.CurrentCulture;
				}

				// With the separator ',' the text "3, 4" splits into "3" and " 4"; any other
				// number of parts leaves result null instead of throwing.
				string[] parts = s.Split(culture.TextInfo.ListSeparator[0]);
				if (parts.Length == 2)
				{
					// Convert.ChangeType parses with the current culture, not the culture
					// argument, and throws if a part is not a valid T.
					T first = (T)Convert.ChangeType(parts[0], typeof(T));
					T second = (T)Convert.ChangeType(parts[1], typeof(T));
					result = new Couple<T>(first, second);
				}
			}
			else
			{
				result = base.ConvertFrom(context, culture, value);
			}
			return result;
		}
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is Couple<T>)
			{
				if (culture == null)
				{
					culture = System.Globalization.CultureInfo.CurrentCulture;
				}
				Couple<T> couple = (Couple<T>)value;
				// For Couple<int>(3, 4) and separator ',' this produces "3, 4".
				return couple.First.ToString() + culture.TextInfo.ListSeparator[0] + " " + couple.Second.ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
		{
			// The dictionary is keyed by the sub-property names, so these two keys must match the
			// Couple<T> property names.
			T first = (T)Convert.ChangeType(propertyValues["First"], typeof(T));
			T second = (T)Convert.ChangeType(propertyValues["Second"], typeof(T));
			return new Couple<T>(first, second);
		}
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties(value, attributes);
		}
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
