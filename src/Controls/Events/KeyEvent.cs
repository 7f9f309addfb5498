using System;

namespace Miyagi.Controls.Events
{
	/// <summary>
	/// A pressed key and the modifiers held with it.
	/// </summary>
	public sealed class KeyEvent
	{
		private ConsoleKey key;
		private ConsoleModifiers modifiers;

		public KeyEvent(ConsoleKey key, ConsoleModifiers modifiers)
		{
			Key = key;
			Modifiers = modifiers;
		}

		public ConsoleKey Key
		{
			get { return key; }
			private set { key = value; }
		}

		public ConsoleModifiers Modifiers
		{
			get { return modifiers; }
			private set { modifiers = value; }
		}
	}
}
