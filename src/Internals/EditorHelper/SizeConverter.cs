/*
 * Lets a property grid edit a Size as text such as "800, 600" or as expandable Width and Height
 * sub-properties. ConvertFrom splits on the first character of the culture's list separator and
 * parses both parts as int; ConvertTo writes Width, that separator, a space and Height in the
 * matching form. CreateInstance builds a new Size from the edited values, and GetProperties fixes
 * the order in which the sub-properties are listed.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Miyagi.Core;

namespace Miyagi.Internals.EditorHelper
{
	internal class SizeConverter : ExpandableObjectConverter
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
					int width = int.Parse(parts[0]);
					int height = int.Parse(parts[1]);
					result = new Size(width, height);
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
			if (destinationType == typeof(string) && value is Size)
			{
				if (culture == null)
				{
					culture = System.Globalization.CultureInfo.CurrentCulture;
				}
				Size size = (Size)value;
				// For Size(800, 600) and separator ',' this yields "800, 600", which ConvertFrom
				// reads back.
				return size.Width.ToString() + culture.TextInfo.ListSeparator[0] + " " + size.Height.ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
		{
			// Convert.ToInt32 turns a missing (null) entry into 0.
			int width = Convert.ToInt32(propertyValues["Width"]);
			int height = Convert.ToInt32(propertyValues["Height"]);
			return new Size(width, height);
		}
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);

			// Puts Width before Height; any other properties come after them in sorted order.
			return pdc.Sort(new string[] { "Width", "Height" });
		}
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
