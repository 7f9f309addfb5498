using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml;
using Miyagi.Controls.Elements;
using Miyagi.Core;
using Miyagi.Internals;
using Mogre;

namespace Miyagi.Serialization
{
	/// <summary>
	/// Sets an object's properties from the child elements of an XML node.
	/// </summary>
	public class XmlSerializer
	{
		/// <summary>
		/// Sets the public properties declared on <paramref name="type"/> itself that have a public
		/// setter and no <see cref="IgnoreAttribute"/>, in ascending <see cref="LoadOrderAttribute"/>,
		/// each from the child element of <paramref name="node"/> that bears its name. A property
		/// with no such child keeps its value; an element property always gets a new element.
		/// </summary>
		internal void ImportTypeProperties(Type type, XmlNode node, object target)
		{
			PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			foreach (PropertyInfo property in properties.OrderBy(p => LoadOrder(p)))
			{
				if (property.GetSetMethod() == null || property.IsDefined(typeof(IgnoreAttribute), true))
					continue;

				Type propertyType = property.PropertyType;
				XmlElement child = node[property.Name];
				if (typeof(BaseElement).IsAssignableFrom(propertyType))
				{
					object element = Activator.CreateInstance(propertyType);
					if (child != null) ImportTypeProperties(propertyType, child, element);
					property.SetValue(target, element, null);
				}
				else if (child == null)
				{
					continue;
				}
				else if (propertyType == typeof(MaterialScheme))
				{
					string name = child.InnerText;
					property.SetValue(target, GuiMgr.MaterialSchemeList[name] ??
						GuiMgr.CreateMaterialScheme(name, target.GetType(), name, true), null);
				}
				else if (propertyType == typeof(ColourValue))
				{
					property.SetValue(target, child.InnerText.ToColourValue(), null);
				}
				else
				{
					property.SetValue(target, TypeDescriptor.GetConverter(propertyType).ConvertFromInvariantString(child.InnerText), null);
				}
			}
		}

		private static int LoadOrder(PropertyInfo property)
		{
			LoadOrderAttribute attribute = (LoadOrderAttribute)Attribute.GetCustomAttribute(property, typeof(LoadOrderAttribute));
			return attribute == null ? 0 : attribute.Order;
		}
	}
}
