/*
 * Event data holding one submitted value of any type, fixed at construction.
 */
using System;

namespace Miyagi.Controls.Events
{
	public sealed class SubmitEventArgs : EventArgs
	{
		private object data;

		public SubmitEventArgs(object data)
		{
			Data = data;
		}

		public object Data
		{
			get { return data; }
			private set { data = value; }
		}
	}
}
