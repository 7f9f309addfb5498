/*
 * Lets a property grid edit a Position as text such as "10, 20" or as expandable X and Y
 * sub-properties. ConvertFrom splits on the first character of the culture's list separator and
 * parses both parts as int. ConvertTo writes X, that separator, a space and Y, which ConvertFrom
 * reads back. CreateInstance builds a new Position from the edited X and Y values.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Miyagi.Core;

namespace Miyagi.Internals.EditorHelper
{
	internal class PositionConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// The parameter is really the source type; strings are accepted on top of the base
		/// converter's types.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type destinationType)
		{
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
				s = s.Trim();

				if (culture == null)
				{
					culture = System.Globalization.CultureInfo.CurrentCulture;
				}

				// Text that does not split into exactly two parts leaves result null instead of
				// throwing.
				string[] parts = s.Split(culture.TextInfo.ListSeparator[0]);
				if (parts.Length == 2)
				{
					// int.Parse uses the current culture and throws FormatException for a part
					// that is not a number.
					int x = int.Parse(parts[0]);
					int y = int.Parse(parts[1]);
					result = new Position(x, y);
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
			if (destinationType == typeof(string) && value is Position)
			{
				if (culture == null)
				{
					culture = System.Globalization.CultureInfo.CurrentCulture;
				}
				Position point = (Position)value;
				// For Position(10, 20) and separator ',' this yields "10, 20".
				return point.X.ToString() + culture.TextInfo.ListSeparator[0] + " " + point.Y.ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
		{
			// Convert.ToInt32 turns a missing (null) entry into 0.
			int x = Convert.ToInt32(propertyValues["X"]);
			int y = Convert.ToInt32(propertyValues["Y"]);
			return new Position(x, y);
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
