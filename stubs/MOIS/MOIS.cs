// Stand-in for the MOIS input library: the types through which a host hands mouse and keyboard
// events to the library.
namespace MOIS
{
	public enum MouseButtonID
	{
		MB_Left,
		MB_Right,
		MB_Middle,
		MB_Button3,
		MB_Button4,
		MB_Button5,
		MB_Button6,
		MB_Button7
	}

	/// <summary>
	/// Keys by their scan code.
	/// </summary>
	public enum KeyCode
	{
		KC_A = 0x1E
	}

	public class KeyEvent
	{
		public KeyCode key;

		public KeyEvent(KeyCode key)
		{
			this.key = key;
		}
	}
}
