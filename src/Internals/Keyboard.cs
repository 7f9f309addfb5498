/*
 * Translates between keyboard scan codes and Win32 virtual-key codes using two hand-written switch
 * tables, and turns a key into the text it would type under the live keyboard state.
 * GetStringFromScanCode and GetStringFromVirtualKey each fill in the missing code through the
 * opposite table and then call GetString, which needs both codes non-zero. Any code that a table
 * does not list becomes 0, which leads to an empty string and not an error. The class keeps no
 * state; the only state read is the keyboard state fetched on each GetString call.
 * ScanCodeToVirtualKey is also used on its own to turn MOIS key codes into ConsoleKey values.
 */
using System;
using System.Text;
namespace Miyagi.Internals
{
	internal static class Keyboard
	{
		// VirtualKeyStates defines the various virual key states
		private enum VirtualKeyStates
		{
			/// <summary>
			/// Members are numeric virtual-key codes; ScanCodeToVirtualKey casts a member to int,
			/// so its number, not its name, is what reaches ToUnicode and ConsoleKey.
			/// </summary>
			VK_LBUTTON = 0x01,
			VK_RBUTTON = 0x02,
			VK_CANCEL = 0x03,
			VK_MBUTTON = 0x04,
			VK_BACK = 0x08,
			VK_TAB = 0x09,
			VK_CLEAR = 0x0C,
			VK_RETURN = 0x0D,
			VK_SHIFT = 0x10,
			VK_CONTROL = 0x11,
			VK_MENU = 0x12,
			VK_PAUSE = 0x13,
			VK_CAPITAL = 0x14,
			VK_ESCAPE = 0x1B,
			VK_SPACE = 0x20,
			VK_PRIOR = 0x21,
			VK_NEXT = 0x22,
			VK_END = 0x23,
			VK_HOME = 0x24,
			VK_LEFT = 0x25,
			VK_UP = 0x26,
			VK_RIGHT = 0x27,
			VK_DOWN = 0x28,
			VK_SELECT = 0x29,
			VK_PRINT = 0x2A,
			VK_EXECUTE = 0x2B,
			VK_SNAPSHOT = 0x2C,
			VK_INSERT = 0x2D,
			VK_DELETE = 0x2E,
			VK_HELP = 0x2F,

			/// <summary>
			/// Members without an explicit value count up by one, so VK_0 through VK_9 span 0x30 to
			/// 0x39, the same numbers as the characters '0' to '9'.
			/// </summary>
			VK_0 = 0x30,
			VK_1,
			VK_2,
			VK_3,
			VK_4,
			VK_5,
			VK_6,
			VK_7,
			VK_8,
			VK_9,

			/// <summary>
			/// VK_A is 0x41 and the letters run on to VK_Z at 0x5A (90), which is why
			/// VirtualKeyToScanCode's cases 65 to 90 line up with these members.
			/// </summary>
			VK_A = 0x41,
			VK_B,
			VK_C,
			VK_D,
			VK_E,
			VK_F,
			VK_G,
			VK_H,
			VK_I,
			VK_J,
			VK_K,
			VK_L,
			VK_M,
			VK_N,
			VK_O,
			VK_P,
			VK_Q,
			VK_R,
			VK_S,
			VK_T,
			VK_U,
			VK_V,
			VK_W,
			VK_X,
			VK_Y,
			VK_Z,

			/// <summary>
			/// VK_RWIN is therefore 0x5C and VK_APPS 0x5D; VirtualKeyToScanCode's cases 91 to 93
			/// cover these three.
			/// </summary>
			VK_LWIN = 0x5B,
			VK_RWIN,
			VK_APPS,

			/// <summary>
			/// Counting from 0x60, the ten numpad digits end at 0x69, then VK_MULTIPLY is 0x6A
			/// (106), VK_ADD 0x6B, VK_SEPARATOR 0x6C, VK_SUBTRACT 0x6D, VK_DECIMAL 0x6E and
			/// VK_DIVIDE 0x6F (111).
			/// </summary>
			VK_NUMPAD0 = 0x60,
			VK_NUMPAD1,
			VK_NUMPAD2,
			VK_NUMPAD3,
			VK_NUMPAD4,
			VK_NUMPAD5,
			VK_NUMPAD6,
			VK_NUMPAD7,
			VK_NUMPAD8,
			VK_NUMPAD9,
			VK_MULTIPLY,
			VK_ADD,
			VK_SEPARATOR,
			VK_SUBTRACT,
			VK_DECIMAL,
			VK_DIVIDE,
			/// <summary>
			/// The count continues without a gap, so VK_F1 is 0x70 (112), VK_F12 is 0x7B (123) and
			/// VK_F24 is 0x87 (135).
			/// </summary>
			VK_F1,
			VK_F2,
			VK_F3,
			VK_F4,
			VK_F5,
			VK_F6,
			VK_F7,
			VK_F8,
			VK_F9,
			VK_F10,
			VK_F11,
			VK_F12,
			VK_F13,
			VK_F14,
			VK_F15,
			VK_F16,
			VK_F17,
			VK_F18,
			VK_F19,
			VK_F20,
			VK_F21,
			VK_F22,
			VK_F23,
			VK_F24,

			/// <summary>
			/// VK_SCROLL follows at 0x91; neither 0x90 nor 0x91 has a case in VirtualKeyToScanCode.
			/// </summary>
			VK_NUMLOCK = 0x90,
			VK_SCROLL,

			/// <summary>
			/// The left and right variants run from 0xA0 to 0xA5; ScanCodeToVirtualKey returns
			/// VK_LCONTROL, VK_LSHIFT, VK_RSHIFT and VK_LMENU for scan codes 29, 42, 54 and 56,
			/// never the generic VK_SHIFT, VK_CONTROL or VK_MENU.
			/// </summary>
			VK_LSHIFT = 0xA0,
			VK_RSHIFT,
			VK_LCONTROL,
			VK_RCONTROL,
			VK_LMENU,
			VK_RMENU,

			/// <summary>
			/// Each OEM member here round-trips through both tables; for example VK_OEM_1 (0xBA,
			/// 186) maps to scan code 26, and 26 maps back to VK_OEM_1.
			/// </summary>
			VK_OEM_1 = 0xBA,
			VK_OEM_PLUS = 0xBB,
			VK_OEM_COMMA = 0xBC,
			VK_OEM_MINUS = 0xBD,
			VK_OEM_PERIOD = 0xBE,
			VK_OEM_2 = 0xBF,
			VK_OEM_3 = 0xC0,
			VK_ABNT_C1 = 0xC1,
			VK_ABNT_C2 = 0xC2,

			VK_OEM_4 = 0xDB,
			VK_OEM_5 = 0xDC,
			VK_OEM_6 = 0xDD,
			VK_OEM_7 = 0xDE,

			VK_OEM_102 = 0xE2,

			VK_PROCESSKEY = 0xE5,

			VK_OEM_PA1 = 0xEB,

			/// <summary>
			/// From 0xF6 the members count up to VK_OEM_CLEAR at 0xFE.
			/// </summary>
			VK_ATTN = 0xF6,
			VK_CRSEL,
			VK_EXSEL,
			VK_EREOF,
			VK_PLAY,
			VK_ZOOM,
			VK_NONAME,
			VK_PA1,
			VK_OEM_CLEAR
		}
		// Returns the string that has been searched for by virtualKey/scanCode
		public static string GetString(int virtualKey, int scanCode)
		{
			// Define a Byte array with 256 items. This is required as input
			// to the ToUnicode function. This ByteArray represents the state
			// of all the virtual keys (such as SHIFT, CTRL, and ALT).
			byte[] keyboardState = new byte[256];

			// Get the current state of all the virtual keys. If the function
			// can successfully copy the data into the byte array, continue.
			if (NativeMethods.GetKeyboardState(keyboardState))
			{
				// If the function succeeds, there may be one or any other number of valid
				// characters in the buffer.
				if (virtualKey != 0 && scanCode != 0)
				{
					// Create a new StringBuilder to receive the converted characters.
					StringBuilder buffer = new StringBuilder();
					// Convert the scan code to unicode. The function will return the number
					// of characters in the buffer
					int result = NativeMethods.ToUnicode(virtualKey, scanCode, keyboardState, buffer, buffer.Capacity, 0);

					// Only a result of exactly 1 is returned; zero means no character was
					// produced, and any other count also falls through to the empty string.
					if (result == 1)
					{
						// buffer.Capacity above is the new StringBuilder's initial capacity, so
						// that is the size ToUnicode was allowed to fill.
						return buffer.ToString();
					}
				}
			}
			// Conversion failed, no valid virtualKey or scanCodes passed
			return String.Empty;
		}

		// Converts a scancode to a string using the ToUnicode Win32 API function.
		public static string GetStringFromScanCode(int scanCode)
		{
			// A scan code that the table does not list gives virtualKey 0, and GetString then
			// returns String.Empty without calling ToUnicode.
			int virtualKey = ScanCodeToVirtualKey(scanCode);
			return GetString(virtualKey, scanCode);
		}

		// Converts a virtual key to a string using the ToUnicode Win32 API function.
		public static string GetStringFromVirtualKey(int virtualKey)
		{
			// For example virtual key 65 (VK_A) becomes scan code 30, while 16 (VK_SHIFT) or 0xA0
			// (VK_LSHIFT) has no case, becomes 0 and yields an empty string.
			int scanCode = VirtualKeyToScanCode(virtualKey);
			return GetString(virtualKey, scanCode);
		}

		/// <summary>
		/// Returns a VirtualKeyStates value as an int, or 0 for any scan code without a case; 84,
		/// 85 and 89 to 99 are among the codes left unmapped.
		/// </summary>
		public static int ScanCodeToVirtualKey(int scanCode)
		{
			int virtualKey = 0;
			switch (scanCode)
			{
				// first row number
				case 1: { virtualKey = (int)VirtualKeyStates.VK_ESCAPE; break; }

				// Scan codes 2 to 10 give VK_1 to VK_9 and 11 gives VK_0, so the row runs 1
				// through 9 and then 0; for example scan code 5 yields VK_4, 0x34.
				case 2: { virtualKey = (int)VirtualKeyStates.VK_1; break; }
				case 3: { virtualKey = (int)VirtualKeyStates.VK_2; break; }
				case 4: { virtualKey = (int)VirtualKeyStates.VK_3; break; }
				case 5: { virtualKey = (int)VirtualKeyStates.VK_4; break; }
				case 6: { virtualKey = (int)VirtualKeyStates.VK_5; break; }
				case 7: { virtualKey = (int)VirtualKeyStates.VK_6; break; }
				case 8: { virtualKey = (int)VirtualKeyStates.VK_7; break; }
				case 9: { virtualKey = (int)VirtualKeyStates.VK_8; break; }
				case 10: { virtualKey = (int)VirtualKeyStates.VK_9; break; }
				case 11: { virtualKey = (int)VirtualKeyStates.VK_0; break; }

				// Scan codes 12 and 13 come back from VirtualKeyToScanCode through its cases 219
				// (VK_OEM_4, 0xDB) and 221 (VK_OEM_6, 0xDD).
				case 12: { virtualKey = (int)VirtualKeyStates.VK_OEM_4; break; } // VK_OEM_4 = Changes depending on the keyboard map
				case 13: { virtualKey = (int)VirtualKeyStates.VK_OEM_6; break; } // VK_OEM_6 = Changes depending on the keyboard map

				case 14: { virtualKey = (int)VirtualKeyStates.VK_BACK; break; }
				case 15: { virtualKey = (int)VirtualKeyStates.VK_TAB; break; }

				// second row over caps
				case 16: { virtualKey = (int)VirtualKeyStates.VK_Q; break; }
				case 17: { virtualKey = (int)VirtualKeyStates.VK_W; break; }
				case 18: { virtualKey = (int)VirtualKeyStates.VK_E; break; }
				case 19: { virtualKey = (int)VirtualKeyStates.VK_R; break; }
				case 20: { virtualKey = (int)VirtualKeyStates.VK_T; break; }
				// Scan code 21 yields VK_Z and scan code 44 below yields VK_Y;
				// VirtualKeyToScanCode mirrors this with 90 to 21 and 89 to 44, so both tables
				// agree.
				case 21: { virtualKey = (int)VirtualKeyStates.VK_Z; break; }
				case 22: { virtualKey = (int)VirtualKeyStates.VK_U; break; }
				case 23: { virtualKey = (int)VirtualKeyStates.VK_I; break; }
				case 24: { virtualKey = (int)VirtualKeyStates.VK_O; break; }
				case 25: { virtualKey = (int)VirtualKeyStates.VK_P; break; }
				case 26: { virtualKey = (int)VirtualKeyStates.VK_OEM_1; break; } // VK_OEM_1 = Changes depending on the keyboard map
				case 27: { virtualKey = (int)VirtualKeyStates.VK_OEM_PLUS; break; }

				case 28: { virtualKey = (int)VirtualKeyStates.VK_RETURN; break; }

				// third row over shift
				case 29: { virtualKey = (int)VirtualKeyStates.VK_LCONTROL; break; }
				// Scan code 29 above gives VK_LCONTROL; from here 30 to 38 give A, S, D, F, G, H,
				// J, K and L in that order.
				case 30: { virtualKey = (int)VirtualKeyStates.VK_A; break; }
				case 31: { virtualKey = (int)VirtualKeyStates.VK_S; break; }
				case 32: { virtualKey = (int)VirtualKeyStates.VK_D; break; }
				case 33: { virtualKey = (int)VirtualKeyStates.VK_F; break; }
				case 34: { virtualKey = (int)VirtualKeyStates.VK_G; break; }
				case 35: { virtualKey = (int)VirtualKeyStates.VK_H; break; }
				case 36: { virtualKey = (int)VirtualKeyStates.VK_J; break; }
				case 37: { virtualKey = (int)VirtualKeyStates.VK_K; break; }
				case 38: { virtualKey = (int)VirtualKeyStates.VK_L; break; }
				case 39: { virtualKey = (int)VirtualKeyStates.VK_OEM_3; break; } // VK_OEM_3 = Changes depending on the keyboard map
				case 40: { virtualKey = (int)VirtualKeyStates.VK_OEM_7; break; } // VK_OEM_7 = Changes depending on the keyboard map
				case 41: { virtualKey = (int)VirtualKeyStates.VK_OEM_5; break; } // VK_OEM_5 = Changes depending on the keyboard map
				case 42: { virtualKey = (int)VirtualKeyStates.VK_LSHIFT; break; }

				// fourth row under shift
				case 43: { virtualKey = (int)VirtualKeyStates.VK_OEM_2; break; }
				case 44: { virtualKey = (int)VirtualKeyStates.VK_Y; break; }
				case 45: { virtualKey = (int)VirtualKeyStates.VK_X; break; }
				case 46: { virtualKey = (int)VirtualKeyStates.VK_C; break; }
				case 47: { virtualKey = (int)VirtualKeyStates.VK_V; break; }
				case 48: { virtualKey = (int)VirtualKeyStates.VK_B; break; }
				case 49: { virtualKey = (int)VirtualKeyStates.VK_N; break; }
				case 50: { virtualKey = (int)VirtualKeyStates.VK_M; break; }
				case 51: { virtualKey = (int)VirtualKeyStates.VK_OEM_COMMA; break; }
				case 52: { virtualKey = (int)VirtualKeyStates.VK_OEM_PERIOD; break; }
				case 53: { virtualKey = (int)VirtualKeyStates.VK_OEM_MINUS; break; }
				case 54: { virtualKey = (int)VirtualKeyStates.VK_RSHIFT; break; }

				// numpad
				case 55: { virtualKey = (int)VirtualKeyStates.VK_MULTIPLY; break; }
				// Scan code 55 above gives VK_MULTIPLY (0x6A), and VirtualKeyToScanCode's case 106
				// returns 55; scan code 56 gives the left-hand VK_LMENU, not VK_MENU.
				case 56: { virtualKey = (int)VirtualKeyStates.VK_LMENU; break; }
				case 57: { virtualKey = (int)VirtualKeyStates.VK_SPACE; break; }
				case 58: { virtualKey = (int)VirtualKeyStates.VK_CAPITAL; break; }

				// f row
				case 59: { virtualKey = (int)VirtualKeyStates.VK_F1; break; }
				// Scan codes 59 to 68 give VK_F1 to VK_F10 in order; VK_F11 and VK_F12 come later
				// at 87 and 88, and VK_F13 to VK_F15 at 100 to 102.
				case 60: { virtualKey = (int)VirtualKeyStates.VK_F2; break; }
				case 61: { virtualKey = (int)VirtualKeyStates.VK_F3; break; }
				case 62: { virtualKey = (int)VirtualKeyStates.VK_F4; break; }
				case 63: { virtualKey = (int)VirtualKeyStates.VK_F5; break; }
				case 64: { virtualKey = (int)VirtualKeyStates.VK_F6; break; }
				case 65: { virtualKey = (int)VirtualKeyStates.VK_F7; break; }
				case 66: { virtualKey = (int)VirtualKeyStates.VK_F8; break; }
				case 67: { virtualKey = (int)VirtualKeyStates.VK_F9; break; }
				case 68: { virtualKey = (int)VirtualKeyStates.VK_F10; break; }
				// Scan codes 69 and 70 give VK_NUMLOCK and VK_SCROLL, but VirtualKeyToScanCode has
				// no case for 0x90 or 0x91, so these two become 0 when converted back.
				case 69: { virtualKey = (int)VirtualKeyStates.VK_NUMLOCK; break; }
				case 70: { virtualKey = (int)VirtualKeyStates.VK_SCROLL; break; }

				// Scan codes 71 to 83 give navigation keys plus VK_SUBTRACT at 74 and VK_ADD at
				// 78, never a VK_NUMPAD member, so a numpad digit converted to a scan code comes
				// back as a navigation key: VK_NUMPAD7 (103) gives 71, which gives VK_HOME.
				case 71: { virtualKey = (int)VirtualKeyStates.VK_HOME; break; }
				case 72: { virtualKey = (int)VirtualKeyStates.VK_UP; break; }
				case 73: { virtualKey = (int)VirtualKeyStates.VK_PRIOR; break; }
				case 74: { virtualKey = (int)VirtualKeyStates.VK_SUBTRACT; break; }
				case 75: { virtualKey = (int)VirtualKeyStates.VK_LEFT; break; }
				// Scan code 76 gives VK_CLEAR (0x0C), matching VirtualKeyToScanCode's case 12.
				case 76: { virtualKey = (int)VirtualKeyStates.VK_CLEAR; break; }
				case 77: { virtualKey = (int)VirtualKeyStates.VK_RIGHT; break; }
				case 78: { virtualKey = (int)VirtualKeyStates.VK_ADD; break; }
				case 79: { virtualKey = (int)VirtualKeyStates.VK_END; break; }
				case 80: { virtualKey = (int)VirtualKeyStates.VK_DOWN; break; }
				case 81: { virtualKey = (int)VirtualKeyStates.VK_NEXT; break; }
				case 82: { virtualKey = (int)VirtualKeyStates.VK_INSERT; break; }
				case 83: { virtualKey = (int)VirtualKeyStates.VK_DELETE; break; }
				// Scan code 86 gives VK_OEM_102 (0xE2), matched by case 226 in
				// VirtualKeyToScanCode.
				case 86: { virtualKey = (int)VirtualKeyStates.VK_OEM_102; break; }
				case 87: { virtualKey = (int)VirtualKeyStates.VK_F11; break; }
				case 88: { virtualKey = (int)VirtualKeyStates.VK_F12; break; }
				// Beyond 88 the table is sparse: only 100 to 102, 115, 123 and 126 are listed,
				// giving VK_F13 to VK_F15, VK_ABNT_C1, VK_OEM_PA1 and VK_ABNT_C2.
				case 100: { virtualKey = (int)VirtualKeyStates.VK_F13; break; }
				case 101: { virtualKey = (int)VirtualKeyStates.VK_F14; break; }
				case 102: { virtualKey = (int)VirtualKeyStates.VK_F15; break; }
				case 115: { virtualKey = (int)VirtualKeyStates.VK_ABNT_C1; break; }
				case 123: { virtualKey = (int)VirtualKeyStates.VK_OEM_PA1; break; }
				case 126: { virtualKey = (int)VirtualKeyStates.VK_ABNT_C2; break; }
				// Every unlisted scan code ends here with 0, which GetString treats as no key and
				// which ToKeyEvent casts straight to ConsoleKey.
				default: { virtualKey = 0; break; }
			}
			return virtualKey;
		}

		/// <summary>
		/// Maps the other way, keyed by decimal virtual-key codes; any code without a case, among
		/// them VK_SHIFT (16), VK_CONTROL (17), VK_MENU (18) and VK_CAPITAL (20), returns 0.
		/// </summary>
		public static int VirtualKeyToScanCode(int virtualKey)
		{
			int scanCode = 0;
			switch (virtualKey)
			{
				// Cases 8 and 9 are VK_BACK and VK_TAB, going to scan codes 14 and 15, which
				// ScanCodeToVirtualKey maps straight back.
				case 8: { scanCode = 14; break; }
				case 9: { scanCode = 15; break; }
				// VK_CLEAR (12) goes to 76 and VK_RETURN (13) to 28, and VK_ESCAPE (27, 0x1B)
				// below goes to 1; all three round-trip.
				case 12: { scanCode = 76; break; }
				case 13: { scanCode = 28; break; }
				case 27: { scanCode = 1; break; }
				case 32: { scanCode = 57; break; }
				// Navigation keys 33 to 40 (VK_PRIOR to VK_DOWN) and 45 to 46 (VK_INSERT,
				// VK_DELETE) map to scan codes 71 to 83, which the other table turns back into the
				// same keys.
				case 33: { scanCode = 73; break; }
				case 34: { scanCode = 81; break; }
				case 35: { scanCode = 79; break; }
				case 36: { scanCode = 71; break; }
				case 37: { scanCode = 75; break; }
				case 38: { scanCode = 72; break; }
				case 39: { scanCode = 77; break; }
				case 40: { scanCode = 80; break; }
				// VK_SNAPSHOT (44) and VK_HELP (47) map to 84 and 99, which ScanCodeToVirtualKey
				// does not list, so converting back gives 0.
				case 44: { scanCode = 84; break; }
				case 45: { scanCode = 82; break; }
				case 46: { scanCode = 83; break; }
				case 47: { scanCode = 99; break; }
				// VK_0 (48) maps to 11 and VK_1 to VK_9 (49 to 57) map to 2 to 10, the inverse of
				// the digit row in ScanCodeToVirtualKey.
				case 48: { scanCode = 11; break; }
				case 49: { scanCode = 2; break; }
				case 50: { scanCode = 3; break; }
				case 51: { scanCode = 4; break; }
				case 52: { scanCode = 5; break; }
				case 53: { scanCode = 6; break; }
				case 54: { scanCode = 7; break; }
				case 55: { scanCode = 8; break; }
				case 56: { scanCode = 9; break; }
				case 57: { scanCode = 10; break; }
				// Letters 65 (VK_A) to 90 (VK_Z) follow key position, not alphabetic order, e.g.
				// 66 (VK_B) gives 48 and 81 (VK_Q) gives 16.
				case 65: { scanCode = 30; break; }
				case 66: { scanCode = 48; break; }
				case 67: { scanCode = 46; break; }
				case 68: { scanCode = 32; break; }
				case 69: { scanCode = 18; break; }
				case 70: { scanCode = 33; break; }
				case 71: { scanCode = 34; break; }
				case 72: { scanCode = 35; break; }
				case 73: { scanCode = 23; break; }
				case 74: { scanCode = 36; break; }
				case 75: { scanCode = 37; break; }
				case 76: { scanCode = 38; break; }
				case 77: { scanCode = 50; break; }
				case 78: { scanCode = 49; break; }
				case 79: { scanCode = 24; break; }
				case 80: { scanCode = 25; break; }
				case 81: { scanCode = 16; break; }
				case 82: { scanCode = 19; break; }
				case 83: { scanCode = 31; break; }
				case 84: { scanCode = 20; break; }
				case 85: { scanCode = 22; break; }
				case 86: { scanCode = 47; break; }
				case 87: { scanCode = 17; break; }
				case 88: { scanCode = 45; break; }
				case 89: { scanCode = 44; break; }
				case 90: { scanCode = 21; break; }
				// Cases 91 to 93 and 95 return their own number as the scan code; none of these is
				// a case in ScanCodeToVirtualKey, so they do not convert back.
				case 91: { scanCode = 91; break; }
				case 92: { scanCode = 92; break; }
				case 93: { scanCode = 93; break; }
				case 95: { scanCode = 95; break; }
				// Numpad digits 96 to 105 (VK_NUMPAD0 to VK_NUMPAD9) reuse the navigation scan
				// codes 71 to 82, e.g. 96 gives 82, which converts back to VK_INSERT.
				case 96: { scanCode = 82; break; }
				case 97: { scanCode = 79; break; }
				case 98: { scanCode = 80; break; }
				case 99: { scanCode = 81; break; }
				case 100: { scanCode = 75; break; }
				case 101: { scanCode = 76; break; }
				case 102: { scanCode = 77; break; }
				case 103: { scanCode = 71; break; }
				case 104: { scanCode = 72; break; }
				case 105: { scanCode = 73; break; }
				// VK_MULTIPLY, VK_ADD and VK_SUBTRACT (106, 107, 109) round-trip through 55, 78
				// and 74; VK_DECIMAL (110) gives 83, which returns as VK_DELETE, and VK_DIVIDE
				// (111) gives 53, which returns as VK_OEM_MINUS.
				case 106: { scanCode = 55; break; }
				case 107: { scanCode = 78; break; }
				case 109: { scanCode = 74; break; }
				case 110: { scanCode = 83; break; }
				case 111: { scanCode = 53; break; }
				// VK_F1 to VK_F10 (112 to 121) map to 59 to 68, and VK_F11 and VK_F12 (122, 123)
				// to 87 and 88, all round-tripping.
				case 112: { scanCode = 59; break; }
				case 113: { scanCode = 60; break; }
				case 114: { scanCode = 61; break; }
				case 115: { scanCode = 62; break; }
				case 116: { scanCode = 63; break; }
				case 117: { scanCode = 64; break; }
				case 118: { scanCode = 65; break; }
				case 119: { scanCode = 66; break; }
				case 120: { scanCode = 67; break; }
				case 121: { scanCode = 68; break; }
				case 122: { scanCode = 87; break; }
				case 123: { scanCode = 88; break; }
				// VK_F13 to VK_F15 (124 to 126) give 100 to 102, which come back; VK_F16 to VK_F24
				// (127 to 135) give scan codes that ScanCodeToVirtualKey does not list, so they
				// come back as 0.
				case 124: { scanCode = 100; break; }
				case 125: { scanCode = 101; break; }
				case 126: { scanCode = 102; break; }
				case 127: { scanCode = 103; break; }
				case 128: { scanCode = 104; break; }
				case 129: { scanCode = 105; break; }
				case 130: { scanCode = 106; break; }
				case 131: { scanCode = 107; break; }
				case 132: { scanCode = 108; break; }
				case 133: { scanCode = 109; break; }
				case 134: { scanCode = 110; break; }
				case 135: { scanCode = 118; break; }
				// Codes 166 to 183 have no VirtualKeyStates member and reuse scan codes of other
				// keys, so converting back returns that other key, e.g. 172 gives 50, which gives
				// VK_M.
				case 166: { scanCode = 106; break; }
				case 167: { scanCode = 105; break; }
				case 168: { scanCode = 103; break; }
				case 169: { scanCode = 104; break; }
				case 170: { scanCode = 101; break; }
				case 171: { scanCode = 102; break; }
				case 172: { scanCode = 50; break; }
				case 173: { scanCode = 32; break; }
				case 174: { scanCode = 46; break; }
				case 175: { scanCode = 48; break; }
				case 176: { scanCode = 25; break; }
				case 177: { scanCode = 16; break; }
				case 178: { scanCode = 36; break; }
				case 179: { scanCode = 34; break; }
				case 180: { scanCode = 108; break; }
				case 181: { scanCode = 109; break; }
				case 182: { scanCode = 107; break; }
				case 183: { scanCode = 33; break; }
				// Cases 186 to 192 (VK_OEM_1 to VK_OEM_3) map to 26, 27, 51, 53, 52, 43 and 39,
				// and each of these round-trips through ScanCodeToVirtualKey.
				case 186:
					{
						scanCode = 26;
						break;
					}
				case 187:
					{
						scanCode = 27;
						break;
					}
				case 188:
					{
						scanCode = 51;
						break;
					}
				case 189:
					{
						scanCode = 53;
						break;
					}
				case 190:
					{
						scanCode = 52;
						break;
					}
				case 191:
					{
						scanCode = 43;
						break;
					}
				case 192:
					{
						scanCode = 39;
						break;
					}

				// VK_OEM_4 to VK_OEM_7 (219 to 222) and VK_OEM_102 (226) map to 12, 41, 13, 40 and
				// 86, and each converts back to the same member.
				case 219: { scanCode = 12; break; }
				case 220: { scanCode = 41; break; }
				case 221: { scanCode = 13; break; }
				case 222: { scanCode = 40; break; }
				case 226: { scanCode = 86; break; }
				// 249 is VK_EREOF (0xF9) and 251 is VK_ZOOM (0xFB); their scan codes 93 and 98 are
				// not in ScanCodeToVirtualKey, so neither round-trips.
				case 249: { scanCode = 93; break; }
				case 251: { scanCode = 98; break; }
			}
			// Stays 0 when no case matched, the same unknown marker that ScanCodeToVirtualKey uses
			// and that GetString checks for.
			return scanCode;
		}
	}

}
