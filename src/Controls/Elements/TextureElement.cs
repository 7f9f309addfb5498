using Miyagi.Controls.Elements.Owner;
using Miyagi.Core;
using Miyagi.Internals;
using Miyagi.Rendering;

namespace Miyagi.Controls.Elements
{
	/// <summary>
	/// A texture stretched over a rectangle.
	/// </summary>
	public class TextureElement : BaseElement
	{
		#region Fields

		private string fileName = string.Empty;
		private ITextureElementOwner owner;
		private Position position;
		private Size size;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets or sets the texture file; a change goes straight into the sprite.
		/// </summary>
		public string FileName
		{
			get { return fileName; }
			set
			{
				fileName = value;
				if (Sprites != null) Sprites.TextureName = value;
			}
		}

		/// <summary>
		/// Gets the control the texture belongs to.
		/// </summary>
		public ITextureElementOwner Owner
		{
			get { return owner; }
			internal set { owner = value; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Sets the rectangle the texture is drawn over.
		/// </summary>
		public void SetPositionAndSize(Position position, Size size)
		{
			this.position = position;
			this.size = size;
			UpdateType |= UpdateTypes.Size;
		}

		protected internal override void Update()
		{
			if (UpdateType.IsFlagSet(UpdateTypes.Texture) && owner.MaterialScheme != null)
				FileName = owner.MaterialScheme.Textures[owner.CombinedMaterialName];

			if (Sprites == null || UpdateType.IsFlagSet(UpdateTypes.Size))
			{
				Sprite sprite = new Sprite();
				sprite.TextureName = fileName;
				sprite.AddQuad(new Quad(position.X, position.Y, position.X + size.Width, position.Y + size.Height, 0, 0, 1, 1));
				Sprites = sprite;
			}
			UpdateType = UpdateTypes.None;
		}

		#endregion Methods
	}
}
