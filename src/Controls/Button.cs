using System.Xml;
using Miyagi.Core;
using Miyagi.Controls.Elements;

namespace Miyagi.Controls
{
	/// <summary>
	/// Textured control whose texture and text colour follow mouse enter, leave, press and release.
	/// </summary>
	public class Button : BaseTexturedControl
	{
		#region Constructors

		/// <summary>
		/// Initialises a new instance of the <see cref="Button"/> class.
		/// </summary>
		/// <param name="name">The name of the control.</param>
		public Button(string name)
			: this(name, string.Empty)
		{ }

		/// <summary>
		/// Initialises a new instance of the <see cref="Button"/> class.
		/// </summary>
		/// <param name="name">The name of the control.</param>
		/// <param name="material">The material name.</param>
		public Button(string name, string material)
			: this(name, material, Size.Zero)
		{ }

		/// <summary>
		/// Initialises a new instance of the <see cref="Button"/> class.
		/// </summary>
		/// <param name="name">The name of the control.</param>
		/// <param name="material">The material name.</param>
		/// <param name="size">The size of the control.</param>
		public Button(string name, string material, Size size)
			: this(name, material, size, new Position(0, 0))
		{ }

		/// <summary>
		/// Initialises a new instance of the <see cref="Button"/> class.
		/// </summary>
		/// <param name="name">The name of the control.</param>
		/// <param name="material">The material name.</param>
		/// <param name="size">The size of the control.</param>
		/// <param name="position">The position of the control.</param>
		public Button(string name, string material, Size size, Position position)
			: base(name, material, size, position)
		{ }

		internal Button(XmlNode node)
			: base(node)
		{
			GuiMgr.XmlSerializer.ImportTypeProperties(typeof(Button), node, this);
		}

		#endregion Constructors

		#region Methods

		protected internal override void OnMouseEnter()
		{
			// The material is switched before the base handler runs, so base handlers and
			// subscribers already see the new look.
			OnMaterialEvent(MaterialChangingEvent.MouseEnter);
			base.OnMouseEnter();
		}

		protected internal override void OnMouseLeave()
		{
			OnMaterialEvent(MaterialChangingEvent.MouseLeave);
			base.OnMouseLeave();
		}

		protected internal override void OnMousePressed(MouseButton mb)
		{
			OnMaterialEvent(MaterialChangingEvent.MousePressed);
			base.OnMousePressed(mb);
		}

		protected internal override void OnMouseReleased(MouseButton mb)
		{
			OnMaterialEvent(MaterialChangingEvent.MouseReleased);
			base.OnMouseReleased(mb);
		}

		/// <summary>
		/// Called when an event occurs that will change the material in use.
		/// </summary>
		/// <param name="action">The action that occured.</param>
		protected virtual void OnMaterialEvent(MaterialChangingEvent action)
		{
			if (MaterialScheme != null)
				Texture.FileName = MaterialScheme.Textures[CombinedMaterialName + "." + action.ToString()];
			// The text colour follows the same event through the text scheme, independent of
			// whether a material scheme is set.
			if (Text.TextScheme != null)
				Text.Colour = Text.TextScheme.Colours[action];
		}

		#endregion Methods
	}
}
