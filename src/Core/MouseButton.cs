namespace Miyagi.Core
{
	/// <summary>
	/// The mouse buttons a control can be pressed with.
	/// </summary>
	public enum MouseButton
	{
		Left,
		Right,
		Middle
	}
}
