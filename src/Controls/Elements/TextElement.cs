using Miyagi.Controls.Elements.Owner;
using Miyagi.Core;
using Miyagi.Rendering;
using Mogre;

namespace Miyagi.Controls.Elements
{
	/// <summary>
	/// A line of text drawn from a bitmap font, whose texture holds character code c in cell
	/// (c % 16, c / 16) of a 16 x 16 grid.
	/// </summary>
	public class TextElement : BaseElement
	{
		#region Fields

		private Size areaSize;
		private int charHeight = 16;
		private ColourValue colour = new ColourValue(1, 1, 1, 1);
		private string fontName = string.Empty;
		private ITextElementOwner owner;
		private string text = string.Empty;
		private TextScheme textScheme;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				UpdateType |= UpdateTypes.Texture;
				if (owner != null) owner.OnTextChanged(value);
			}
		}

		/// <summary>
		/// Gets or sets the text scheme, whose colours a button's text takes.
		/// </summary>
		public TextScheme TextScheme
		{
			get { return textScheme; }
			set
			{
				textScheme = value;
				UpdateType |= UpdateTypes.Texture;
				if (owner != null) owner.OnTextSchemeChanged(value);
			}
		}

		/// <summary>
		/// Gets or sets the colour of the text.
		/// </summary>
		public ColourValue Colour
		{
			get { return colour; }
			set
			{
				colour = value;
				UpdateType |= UpdateTypes.Texture;
			}
		}

		/// <summary>
		/// Gets or sets the area the text is drawn in; characters that would end past its width
		/// are left out.
		/// </summary>
		public Size AreaSize
		{
			get { return areaSize; }
			set
			{
				areaSize = value;
				UpdateType |= UpdateTypes.Size;
			}
		}

		/// <summary>
		/// Gets or sets the texture of the bitmap font.
		/// </summary>
		public string FontName
		{
			get { return fontName; }
			set
			{
				fontName = value;
				UpdateType |= UpdateTypes.Texture;
			}
		}

		/// <summary>
		/// Gets or sets the height of a character in pixels; a character is half as wide.
		/// </summary>
		public int CharHeight
		{
			get { return charHeight; }
			set
			{
				charHeight = value;
				UpdateType |= UpdateTypes.Size;
			}
		}

		/// <summary>
		/// Gets the control the text belongs to.
		/// </summary>
		public ITextElementOwner Owner
		{
			get { return owner; }
			internal set { owner = value; }
		}

		#endregion Properties

		#region Methods

		protected internal override void Update()
		{
			if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(fontName))
			{
				RemoveSprites();
			}
			else if (Sprites == null || UpdateType != UpdateTypes.None)
			{
				Sprite sprite = new Sprite();
				sprite.TextureName = fontName;
				sprite.Colour = colour;
				Position origin = owner.DerivedPosition;
				int width = charHeight / 2;
				for (int i = 0; i < text.Length && (i + 1) * width <= areaSize.Width; i++)
				{
					int column = text[i] % 16;
					int row = text[i] / 16;
					float left = origin.X + i * width;
					sprite.AddQuad(new Quad(left, origin.Y, left + width, origin.Y + charHeight,
						column / 16f, row / 16f, (column + 1) / 16f, (row + 1) / 16f));
				}
				Sprites = sprite;
			}
		}

		#endregion Methods
	}
}
