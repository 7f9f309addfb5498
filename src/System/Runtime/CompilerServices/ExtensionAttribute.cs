/*
 * Supplies the attribute type that C# extension methods, such as ExtensionMethods', rely on.
 */
namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Method)]
	internal sealed class ExtensionAttribute : Attribute
	{
	}
}
