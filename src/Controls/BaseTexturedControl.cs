using System;
using System.Collections.ObjectModel;
using System.Xml;
using Miyagi.Core;
using Miyagi.Controls.Elements;
using Miyagi.Controls.Elements.Owner;

namespace Miyagi.Controls
{
	/// <summary>
	/// Label that also draws a texture and a border chosen from a material scheme, with an
	/// alternative material while focused.
	/// </summary>
	public abstract class BaseTexturedControl : Label, IBorderElementOwner, ITextureElementOwner
	{
		#region Fields

		private const string FocusedMaterial = @".Focused";

		/// <summary>
		/// Stores the border element.
		/// </summary>
		private BaseElement borderElement;

		/// <summary>
		/// Stores the material.
		/// </summary>
		private MaterialScheme materialScheme;

		/// <summary>
		/// Stores the texture element.
		/// </summary>
		private BaseElement textureElement;

		#endregion Fields

		#region Events

		/// <summary>
		/// Occurs when the MaterialScheme property value changes.
		/// </summary>
		public event EventHandler MaterialSchemeChanged;

		#endregion Events

		#region Constructors

		internal BaseTexturedControl(XmlNode node)
			: base(node)
		{
			// The texture is placed only after the imported properties have set position and size.
			GuiMgr.XmlSerializer.ImportTypeProperties(typeof(BaseTexturedControl), node, this);

			// now we've got imported our properties we can initialise.
			// update the textures.
			Texture.SetPositionAndSize(DerivedPosition, Size);
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="BaseTexturedControl"/> class.
		/// </summary>
		/// <param name="name">Name of the control. Must be unique.</param>
		/// <param name="material">The material scheme file name</param>
		/// <param name="size">The size of the control.</param>
		/// <param name="position">The position of the control.</param>
		protected BaseTexturedControl(string name, string material, Size size, Position position)
			: base(name, size, position)
		{
			Texture = new TextureElement();
			Border = new BorderElement();

			// if there is a material then create / get the material
			// otherwise the user must set the MaterialScheme property
			// before the control is rendered to prevent errors.
			if (!string.IsNullOrEmpty(material))
				MaterialScheme = GuiMgr.MaterialSchemeList[material] ??
								 GuiMgr.CreateMaterialScheme(material, GetType(), material, true);

			// update the textures.
			Texture.SetPositionAndSize(DerivedPosition, Size);
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the border element.
		/// </summary>
		/// <remarks>
		/// Setting the border when one already exists will cause the old one to be destroyed.
		/// </remarks>
		public BorderElement Border
		{
			get { return (BorderElement)borderElement; }
			set
			{
				if (borderElement != null) borderElement.Dispose();
				if (value.Owner != this) value.Owner = this;
				this.borderElement = value;
			}
		}

		/// <summary>
		/// Gets the name of the combined material taking into account state.
		/// </summary>
		[Miyagi.Serialization.Ignore]
		public virtual string CombinedMaterialName
		{
			get
			{
				// The focused variant is used only when the scheme defines it. For example, scheme
				// "Btn" gives "Btn.Focused" when that material exists and "Btn" otherwise.
				if (MaterialScheme != null)
					return (Focused && MaterialScheme.IsMaterialDefined(MaterialScheme.Name + FocusedMaterial)) ?
							 MaterialScheme.Name + FocusedMaterial : MaterialScheme.Name;
				else
					return string.Empty;
			}
		}

		/// <summary>
		/// Gets or sets the material scheme.
		/// </summary>
		[Miyagi.Serialization.LoadOrder(1)]
		public MaterialScheme MaterialScheme
		{
			get
			{
				return materialScheme;
			}
			set
			{
				// Assigning the same scheme again does nothing, so it neither re-subscribes nor
				// raises MaterialSchemeChanged.
				if (materialScheme == value) return;
				// The handler moves from the old scheme to the new one, so only the current scheme
				// can mark this control's texture for update.
				if (materialScheme != null) materialScheme.FileNameChanged -= MaterialScheme_FileNameChanged;

				this.materialScheme = value;

				if (value != null) materialScheme.FileNameChanged += MaterialScheme_FileNameChanged;
				UpdateType |= UpdateTypes.Texture;
				OnMaterialSchemeChanged(value);
			}
		}

		/// <summary>
		/// Gets or sets the name of the material the control uses.
		/// This has been superceeded by the MaterialScheme property.
		/// </summary>
		[Obsolete("MaterialSchemeName will be removed in the next version. Use MaterialScheme instead.")]
		[Miyagi.Serialization.Ignore]
		public string MaterialSchemeName
		{
			get
			{
				if (MaterialScheme != null)
					return MaterialScheme.Name;
				else
					return string.Empty;
			}
			set
			{
				// A null or empty name clears both the texture file and the scheme.
				if (string.IsNullOrEmpty(value))
				{
					Texture.FileName = string.Empty;
					if (MaterialScheme != null)
						MaterialScheme = null;
				}
				else
					MaterialScheme = GuiMgr.MaterialSchemeList[value] ??
									new MaterialScheme(value, GetType(), value, true);
			}
		}

		/// <summary>
		/// Gets or sets the texture element.
		/// </summary>
		public TextureElement Texture
		{
			get { return (TextureElement)textureElement; }
			set
			{
				if (textureElement != null) textureElement.Dispose();
				if (value.Owner != this) value.Owner = this;
				this.textureElement = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether there is a border defined in the <see cref="Miyagi.Core.MaterialScheme"/>.
		/// </summary>
		protected internal bool HasBorder
		{
			get
			{
				// All four checks must pass. Without a border material, a border element, or a
				// non-zero border size, no border is drawn.
				return MaterialScheme != null &&
					   MaterialScheme.IsMaterialDefined(CombinedMaterialName + ".Border") &&
					   borderElement != null &&
					   Border.Size != BorderSize.Zero;
			}
		}

		protected internal override UpdateTypes UpdateType
		{
			get { return base.UpdateType; }
			set
			{
				base.UpdateType = value;
				if (value == UpdateTypes.None)
				{
					// Only the border element is reset here; the texture element's flags are left
					// as they are.
					borderElement.UpdateType = UpdateTypes.None;
				}
			}
		}

		protected override Collection<BaseElement> ElementBucket
		{
			get
			{
				Collection<BaseElement> bucket = base.ElementBucket;
				bucket.Add(textureElement);
				bucket.Add(borderElement);

				return bucket;
			}
		}

		#endregion Properties

		#region Methods

		public override void ResetPositionAndSize()
		{
			base.ResetPositionAndSize();
			// The texture is placed again at once, but the border only drops its sprites and is
			// marked to rebuild its size on the next update.
			Texture.SetPositionAndSize(DerivedPosition, Size);
			borderElement.RemoveSprites();
			borderElement.UpdateType |= UpdateTypes.Size;
		}

		protected internal override void Update()
		{
			base.Update();
			textureElement.Update();
			borderElement.Update();
		}

		protected override void Dispose(bool disposing)
		{
			// The scheme can outlive this control, so the handler is removed from it when
			// disposing.
			if (disposing)
			{
				if (MaterialScheme != null)
					MaterialScheme.FileNameChanged -= MaterialScheme_FileNameChanged;
			}
			textureElement.Dispose();
			borderElement.Dispose();
			base.Dispose(disposing);

			MaterialSchemeChanged = null;
		}

		protected override void OnGotFocus()
		{
			base.OnGotFocus();
			// Focus changes CombinedMaterialName, so the texture is looked up again both here and
			// when focus is lost.
			if (MaterialScheme != null)
				Texture.FileName = MaterialScheme.Textures[CombinedMaterialName];
		}

		protected override void OnLostFocus()
		{
			base.OnLostFocus();
			if (MaterialScheme != null)
				Texture.FileName = MaterialScheme.Textures[CombinedMaterialName];
		}

		/// <summary>
		/// Called when MaterialScheme has been changed
		/// </summary>
		protected virtual void OnMaterialSchemeChanged(MaterialScheme material)
		{
			// A null scheme, or one that does not define its own name, leaves the texture file
			// empty.
			Texture.FileName = material != null && material.IsMaterialDefined(material.Name) ?
												  material.Textures[material.Name] : string.Empty;

			if (MaterialSchemeChanged != null) MaterialSchemeChanged(this, EventArgs.Empty);
		}

		protected override void OnPositionChanged(Position oldPosition, Position newPosition)
		{
			base.OnPositionChanged(oldPosition, newPosition);
			// The texture is placed directly only while it has no sprites yet; after that,
			// repositioning is left to ResetPositionAndSize and Update.
			if (textureElement != null && textureElement.Sprites == null)
			{
				Texture.SetPositionAndSize(DerivedPosition, Size);
			}
		}

		protected override void OnSizeChanged(Size oldSize, Size newSize)
		{
			base.OnSizeChanged(oldSize, newSize);
			if (textureElement != null && textureElement.Sprites == null)
			{
				Texture.SetPositionAndSize(DerivedPosition, Size);
			}
		}

		private void MaterialScheme_FileNameChanged(object sender, EventArgs e)
		{
			UpdateType |= UpdateTypes.Texture;
		}

		/// <summary>
		/// Gets the name of the border's material.
		/// </summary>
		string IBorderElementOwner.BorderTextureName
		{
			get
			{
				if (HasBorder)
					return MaterialScheme.Textures[CombinedMaterialName + ".Border"];

				return string.Empty;
			}
		}

		/// <summary>
		/// The border is laid out on the texture's first quad, so the texture sprites must exist
		/// before the border reads it.
		/// </summary>
		Miyagi.Rendering.Quad IBorderElementOwner.Quad
		{
			get { return textureElement.Sprites.GetQuad(0); }
		}

		#endregion Methods
	}
}
