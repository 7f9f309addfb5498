/*
 * Event data that records which mouse button was involved, fixed when the object is constructed.
 */
using Miyagi.Core;

namespace Miyagi.Controls.Events
{
	public sealed class MouseEventArgs : BaseEventArgs
	{
		private MouseButton mouseButton;

		public MouseEventArgs(MouseButton mb)
		{
			MouseButton = mb;
		}

		public MouseButton MouseButton
		{
			get { return mouseButton; }
			private set { mouseButton = value; }
		}
	}
}
