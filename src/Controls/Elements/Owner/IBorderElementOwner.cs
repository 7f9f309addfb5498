using Miyagi.Rendering;

namespace Miyagi.Controls.Elements.Owner
{
	/// <summary>
	/// A control that owns a border element.
	/// </summary>
	public interface IBorderElementOwner
	{
		/// <summary>
		/// Gets the texture of the border, or an empty string when no border is drawn.
		/// </summary>
		string BorderTextureName { get; }

		/// <summary>
		/// Gets the quad the border is drawn around.
		/// </summary>
		Quad Quad { get; }
	}
}
