using Miyagi.Controls.Elements.Owner;
using Miyagi.Core;
using Miyagi.Rendering;

namespace Miyagi.Controls.Elements
{
	/// <summary>
	/// A border drawn around the outside of its owner's quad.
	/// </summary>
	public class BorderElement : BaseElement
	{
		#region Fields

		private IBorderElementOwner owner;
		private BorderSize size;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets the control the border belongs to.
		/// </summary>
		public IBorderElementOwner Owner
		{
			get { return owner; }
			internal set { owner = value; }
		}

		/// <summary>
		/// Gets or sets the thickness of each side.
		/// </summary>
		public BorderSize Size
		{
			get { return size; }
			set
			{
				size = value;
				UpdateType |= UpdateTypes.Size;
			}
		}

		#endregion Properties

		#region Methods

		protected internal override void Update()
		{
			string textureName = owner.BorderTextureName;
			if (string.IsNullOrEmpty(textureName))
			{
				RemoveSprites();
			}
			else if (Sprites == null || UpdateType != UpdateTypes.None)
			{
				// Top and bottom span the corners; left and right lie between them.
				Quad q = owner.Quad;
				Sprite sprite = new Sprite();
				sprite.TextureName = textureName;
				sprite.AddQuad(new Quad(q.Left - size.Left, q.Top - size.Top, q.Right + size.Right, q.Top, 0, 0, 1, 1));
				sprite.AddQuad(new Quad(q.Left - size.Left, q.Bottom, q.Right + size.Right, q.Bottom + size.Bottom, 0, 0, 1, 1));
				sprite.AddQuad(new Quad(q.Left - size.Left, q.Top, q.Left, q.Bottom, 0, 0, 1, 1));
				sprite.AddQuad(new Quad(q.Right, q.Top, q.Right + size.Right, q.Bottom, 0, 0, 1, 1));
				Sprites = sprite;
			}
		}

		#endregion Methods
	}
}
