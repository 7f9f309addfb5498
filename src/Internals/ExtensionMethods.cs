/*
 * Conversion helpers that join the Mogre and MOIS libraries to the GUI's own types: finding the
 * primary render target, translating mouse buttons and key events, testing enum flags, and reading
 * or writing four-number values as text. The string parsers and the ToInvariant writers share one
 * text shape, "Name(a, b, c, d)" with invariant-culture numbers, and ConvertHelper strips the name
 * and parentheses and splits on comma-space. Key events pass through
 * Keyboard.ScanCodeToVirtualKey.
 */
using System;
using System.Globalization;
using System.Xml;
using Miyagi.Controls.Events;
using Miyagi.Core;
using Mogre;
using MOIS;

namespace Miyagi.Internals
{
	internal static class ExtensionMethods
	{
		/// <summary>
		/// Walks the render system's targets and returns the first one whose IsPrimary is set, or
		/// null if none is; the using block disposes the iterator on both paths.
		/// </summary>
		internal static RenderTarget GetPrimaryRenderTarget(this Root self)
		{
			using (RenderSystem.RenderTargetIterator it = self.RenderSystem.GetRenderTargetIterator())
			{
				while (it.MoveNext())
				{
					RenderTarget rt = it.Current;
					if (rt.IsPrimary) return rt;
				}
			}
			return null;
		}

		/// <summary>
		/// Check if a flag is set
		/// </summary>
		/// <param name="self">the enum to check</param>
		/// <param name="matchTo">the status to check</param>
		/// <returns>is the flag set?</returns>
		internal static bool IsFlagSet(this Enum self, Enum matchTo)
		{
			// Both values become uint, so the test holds only when every bit of matchTo is present
			// in self; a zero matchTo always counts as set, and a negative enum value makes
			// Convert.ToUInt32 throw OverflowException.
			uint matchToConverted = Convert.ToUInt32(matchTo);
			return (matchToConverted == (Convert.ToUInt32(self) & matchToConverted));
		}

		internal static double ParseDouble(this XmlNode self, String name)
		{
			// Parses with the invariant culture, so "1.5" reads the same under any locale; a
			// missing child node makes SelectSingleNode return null, and reading InnerText then
			// throws.
			return Double.Parse(self.SelectSingleNode(name).InnerText, CultureInfo.InvariantCulture);
		}

		internal static string ReplaceFirst(this string self, string oldValue, string newValue)
		{
			// Only the first match is replaced, e.g. "a-b-c".ReplaceFirst("-", "+") gives "a+b-c";
			// this IndexOf overload compares with the current culture.
			int pos = self.IndexOf(oldValue);
			if (pos < 0)
			{
				return self;
			}
			return self.Substring(0, pos) + newValue + self.Substring(pos + oldValue.Length);
		}

		internal static ColourValue ToColourValue(this String self)
		{
			// Expects the text ToInvariant(ColourValue) writes; fewer than four parts throws on
			// indexing, and extra parts are ignored.
			string[] temp = ConvertHelper(self, "ColourValue");
			return new ColourValue(
					Single.Parse(temp[0], NumberFormatInfo.InvariantInfo),
					Single.Parse(temp[1], NumberFormatInfo.InvariantInfo),
					Single.Parse(temp[2], NumberFormatInfo.InvariantInfo),
					Single.Parse(temp[3], NumberFormatInfo.InvariantInfo));
		}

		internal static string ToInvariant(this Vector4 self)
		{
			return String.Format(CultureInfo.InvariantCulture, "Vector4({0}, {1}, {2}, {3})", self.x, self.y, self.z, self.w);
		}

		internal static string ToInvariant(this ColourValue self)
		{
			return String.Format(CultureInfo.InvariantCulture, "ColourValue({0}, {1}, {2}, {3})", self.r, self.g, self.b, self.a);
		}

		internal static string ToInvariant(this Quaternion self)
		{
			// Writes w first, then x, y, z; ToQuaternion passes the four parsed numbers to the
			// constructor in that same order.
			return String.Format(CultureInfo.InvariantCulture, "Quaternion({0}, {1}, {2}, {3})", self.w, self.x, self.y, self.z);
		}

		internal static Miyagi.Controls.Events.KeyEvent ToKeyEvent(this MOIS.KeyEvent self)
		{
			int virtualKey = Keyboard.ScanCodeToVirtualKey((int)self.key);
			// The MOIS key code is treated as a scan code and cast through the virtual-key table
			// to ConsoleKey; unmapped keys become (ConsoleKey)0, and modifiers are always left
			// empty.
			return new Miyagi.Controls.Events.KeyEvent((ConsoleKey)virtualKey, default(ConsoleModifiers));
		}

		internal static MouseButtonID ToMoisMouseButton(this MouseButton self)
		{
			switch (self)
			{
				case MouseButton.Left:
					return MouseButtonID.MB_Left;
				case MouseButton.Right:
					return MouseButtonID.MB_Right;
				case MouseButton.Middle:
					return MouseButtonID.MB_Middle;
			}
			// Any other button falls back to the left button.
			return MouseButtonID.MB_Left;
		}

		internal static MouseButton ToMouseButton(this MouseButtonID self)
		{
			switch (self)
			{
				case MouseButtonID.MB_Left:
					return MouseButton.Left;
				case MouseButtonID.MB_Right:
					return MouseButton.Right;
				case MouseButtonID.MB_Middle:
					return MouseButton.Middle;
			}
			// Other MOIS buttons are reported as Left.
			return MouseButton.Left;
		}

		internal static Quaternion ToQuaternion(this String self)
		{
			string[] temp = ConvertHelper(self, "Quaternion");
			return new Quaternion(
					Single.Parse(temp[0], NumberFormatInfo.InvariantInfo),
					Single.Parse(temp[1], NumberFormatInfo.InvariantInfo),
					Single.Parse(temp[2], NumberFormatInfo.InvariantInfo),
					Single.Parse(temp[3], NumberFormatInfo.InvariantInfo));
		}

		internal static Vector4 ToVector4(this String self)
		{
			string[] temp = ConvertHelper(self, "Vector4");
			return new Vector4(
					Single.Parse(temp[0], NumberFormatInfo.InvariantInfo),
					Single.Parse(temp[1], NumberFormatInfo.InvariantInfo),
					Single.Parse(temp[2], NumberFormatInfo.InvariantInfo),
					Single.Parse(temp[3], NumberFormatInfo.InvariantInfo));
		}

		private static String[] ConvertHelper(string s, String name)
		{
			// Removes every "Name(" and ")" before splitting, so "Vector4(1, 2.5, 0, 1)" becomes
			// four parts; numbers joined by a comma with no following space stay in one part and
			// then fail to parse.
			s = s.Replace(name + "(", String.Empty).Replace(")", String.Empty);
			return s.Split(new String[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
		}
	}
}
