using System;
using System.Collections.ObjectModel;
using System.Xml;
using Miyagi.Core;
using Miyagi.Controls.Elements;
using Miyagi.Controls.Elements.Owner;

namespace Miyagi.Controls
{
	/// <summary>
	/// Control that displays a single text element; raises TextChanged and TextSchemeChanged when
	/// its text element reports those changes.
	/// </summary>
	public class Label : BaseControl, ITextElementOwner
	{
		#region Fields

		private BaseElement textElement;

		#endregion Fields

		#region Events

		/// <summary>
		/// Occurs when the Text property value changes.
		/// </summary>
		public event EventHandler TextChanged;

		/// <summary>
		/// Occurs when the text scheme value changes.
		/// </summary>
		public event EventHandler TextSchemeChanged;

		#endregion Events

		#region Constructors

		/// <summary>
		/// Initialises a new instance of the <see cref="Label"/> class.
		/// </summary>
		/// <param name="name">The name of the control. Must be unique</param>
		public Label(string name)
			: this(name, Size.Zero)
		{ }

		/// <summary>
		/// Initialises a new instance of the <see cref="Label"/> class.
		/// </summary>
		/// <param name="name">The name of the control. Must be unique.</param>
		/// <param name="size">The size of the control.</param>
		public Label(string name, Size size)
			: this(name, size, new Position(0, 0))
		{ }

		/// <summary>
		/// Initialises a new instance of the <see cref="Label"/> class.
		/// </summary>
		/// <param name="name">The name of the control. Must be unique.</param>
		/// <param name="size">The size of the control.</param>
		/// <param name="position">The position of the control.</param>
		public Label(string name, Size size, Position position)
			: base(name, size, position)
		{
			// Setting Text here gives the element this label as owner and, when its area is zero,
			// the control's size as its area.
			Text = new TextElement();
		}

		/// <summary>
		/// The base constructor runs first, so properties declared on Label are imported only after
		/// the base type's properties.
		/// </summary>
		internal Label(XmlNode node)
			: base(node)
		{
			GuiMgr.XmlSerializer.ImportTypeProperties(typeof(Label), node, this);
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the text element.
		/// </summary>
		public TextElement Text
		{
			get { return (TextElement)textElement; }
			set
			{
				// Any previous element is disposed, so a replaced element must not be reused
				// elsewhere.
				if (textElement != null) textElement.Dispose();
				if (value.Owner != this) value.Owner = this;
				// A zero area means the element fills the whole control; an element given an
				// explicit area keeps it.
				if (value.AreaSize == Size.Zero) value.AreaSize = Size;
				this.textElement = value;
			}
		}

		protected internal override UpdateTypes UpdateType
		{
			get { return base.UpdateType; }
			set
			{
				base.UpdateType = value;
				// Only the reset to None is passed to the text element; other flags stay on the
				// control.
				if (value == UpdateTypes.None) textElement.UpdateType = UpdateTypes.None;
			}
		}

		protected override Collection<BaseElement> ElementBucket
		{
			get
			{
				Collection<BaseElement> bucket = base.ElementBucket;
				// Each derived class appends its own elements to the bucket returned by its base.
				bucket.Add(textElement);
				return bucket;
			}
		}

		#endregion Properties

		#region Methods

		void ITextElementOwner.OnTextChanged(string newText)
		{
			if (TextChanged != null) TextChanged(this, EventArgs.Empty);
		}

		void ITextElementOwner.OnTextSchemeChanged(TextScheme textScheme)
		{
			if (TextSchemeChanged != null) TextSchemeChanged(this, EventArgs.Empty);
		}

		public override void ResetPositionAndSize()
		{
			base.ResetPositionAndSize();
			textElement.RemoveSprites();
		}

		protected internal override void Update()
		{
			base.Update();
			textElement.Update();
		}

		protected override void Dispose(bool disposing)
		{
			// The text element is disposed before the base, and handlers are cleared only after
			// the base has finished disposing.
			textElement.Dispose();
			base.Dispose(disposing);

			TextChanged = null;
			TextSchemeChanged = null;
		}

		protected override void OnSizeChanged(Size oldSize, Size newSize)
		{
			if (textElement != null)
			{
				// Only an area that tracked the old control size follows the resize; a custom area
				// is left alone. For example, 100x20 resized to 120x20 moves a 100x20 area to
				// 120x20, but a 50x20 area stays 50x20.
				if (Text.AreaSize == oldSize)
					Text.AreaSize = newSize;
			}

			base.OnSizeChanged(oldSize, newSize);
		}

		#endregion Methods
	}
}
