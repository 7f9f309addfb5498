using Miyagi.Core;

namespace Miyagi.Controls.Elements.Owner
{
	/// <summary>
	/// A control that owns a text element.
	/// </summary>
	public interface ITextElementOwner
	{
		/// <summary>
		/// Gets the position of the owner on the screen, where the text begins.
		/// </summary>
		Position DerivedPosition { get; }

		/// <summary>
		/// Called when the text of the element changes.
		/// </summary>
		void OnTextChanged(string newText);

		/// <summary>
		/// Called when the text scheme of the element changes.
		/// </summary>
		void OnTextSchemeChanged(TextScheme textScheme);
	}
}
