using System;
using Miyagi.Core;
using Miyagi.Rendering;

namespace Miyagi.Controls.Elements
{
	/// <summary>
	/// A part of a control that builds the sprite it is drawn with.
	/// </summary>
	public abstract class BaseElement : IDisposable
	{
		#region Fields

		private Sprite sprites;
		private UpdateTypes updateType;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets the sprite, or null until the first update and after the sprites are removed.
		/// </summary>
		public Sprite Sprites
		{
			get { return sprites; }
			protected set { sprites = value; }
		}

		internal UpdateTypes UpdateType
		{
			get { return updateType; }
			set { updateType = value; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Drops the sprite, so that the next update builds it again.
		/// </summary>
		public void RemoveSprites()
		{
			sprites = null;
		}

		public void Dispose()
		{
			RemoveSprites();
		}

		/// <summary>
		/// Brings the sprite up to date with what has changed since the last frame.
		/// </summary>
		protected internal abstract void Update();

		#endregion Methods
	}
}
