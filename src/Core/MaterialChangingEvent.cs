namespace Miyagi.Core
{
	/// <summary>
	/// The mouse events that change a button's material; each name is also the material's suffix.
	/// </summary>
	public enum MaterialChangingEvent
	{
		MouseEnter,
		MouseLeave,
		MousePressed,
		MouseReleased
	}
}
