using System;

namespace Miyagi.Serialization
{
	/// <summary>
	/// Marks a property that is not loaded from a layout.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class IgnoreAttribute : Attribute
	{
	}
}
