/*
 * Carries a keyboard event's data, set once in the constructor, with KeyCode read straight from
 * that event's Key.
 */
using System;

namespace Miyagi.Controls.Events
{
	public sealed class KeyboardEventArgs : EventArgs
	{
		private KeyEvent keyEvent;

		public KeyboardEventArgs(KeyEvent e)
		{
			KeyEvent = e;
		}

		public ConsoleKey KeyCode
		{
			get { return KeyEvent.Key; }
		}

		public KeyEvent KeyEvent
		{
			get { return keyEvent; }
			private set { keyEvent = value; }
		}
	}
}
