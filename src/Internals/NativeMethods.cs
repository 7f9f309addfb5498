using System.Runtime.InteropServices;
using System.Text;

namespace Miyagi.Internals
{
	/// <summary>
	/// The user32 functions that turn a key into typed text. Windows only.
	/// </summary>
	internal static class NativeMethods
	{
		[DllImport("user32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool GetKeyboardState(byte[] lpKeyState);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		internal static extern int ToUnicode(int wVirtKey, int wScanCode, byte[] lpKeyState, StringBuilder pwszBuff, int cchBuff, int wFlags);
	}
}
