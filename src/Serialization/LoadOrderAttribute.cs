using System;

namespace Miyagi.Serialization
{
	/// <summary>
	/// Sets when a property is loaded from a layout: lower orders first, properties without the
	/// attribute at 0.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class LoadOrderAttribute : Attribute
	{
		private int order;

		public LoadOrderAttribute(int order)
		{
			this.order = order;
		}

		public int Order
		{
			get { return order; }
		}
	}
}
