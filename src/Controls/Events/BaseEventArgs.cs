using System;

namespace Miyagi.Controls.Events
{
	/// <summary>
	/// Base of the event data that controls raise.
	/// </summary>
	public abstract class BaseEventArgs : EventArgs
	{
	}
}
