using System;

namespace Miyagi.Core
{
	/// <summary>
	/// What has changed since the last frame.
	/// </summary>
	[Flags]
	public enum UpdateTypes
	{
		None = 0,
		Position = 1,
		Size = 2,
		Texture = 4
	}
}
