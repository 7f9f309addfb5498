using Miyagi.Core;

namespace Miyagi.Controls.Elements.Owner
{
	/// <summary>
	/// A control that owns a texture element.
	/// </summary>
	public interface ITextureElementOwner
	{
		/// <summary>
		/// Gets the material scheme the texture comes from, or null.
		/// </summary>
		MaterialScheme MaterialScheme { get; }

		/// <summary>
		/// Gets the name of the material the owner's state asks for.
		/// </summary>
		string CombinedMaterialName { get; }
	}
}
