using System;
using System.Collections.ObjectModel;
using System.Xml;
using Miyagi.Controls.Elements;
using Miyagi.Controls.Events;
using Miyagi.Core;
using Miyagi.Internals;

namespace Miyagi.Controls
{
	/// <summary>
	/// Base of every control: its name, place and focus, its mouse and keyboard events, and the
	/// elements it draws.
	/// </summary>
	public abstract class BaseControl : IDisposable
	{
		#region Fields

		private bool focused;
		private string name;
		private Position position;
		private Size size;
		private UpdateTypes updateType;

		#endregion Fields

		#region Events

		/// <summary>
		/// Occurs when a mouse button is pressed over the control.
		/// </summary>
		public event EventHandler<MouseEventArgs> MouseDown;

		/// <summary>
		/// Occurs when a mouse button is released over the control.
		/// </summary>
		public event EventHandler<MouseEventArgs> MouseUp;

		/// <summary>
		/// Occurs when a key is pressed while the control has the focus.
		/// </summary>
		public event EventHandler<KeyboardEventArgs> KeyDown;

		#endregion Events

		#region Constructors

		/// <summary>
		/// Initialises a new instance of the <see cref="BaseControl"/> class and registers it
		/// with <see cref="GuiMgr"/>.
		/// </summary>
		/// <param name="name">The name of the control.</param>
		/// <param name="size">The size of the control.</param>
		/// <param name="position">The position of the control.</param>
		protected BaseControl(string name, Size size, Position position)
		{
			this.name = name;
			this.size = size;
			this.position = position;
			GuiMgr.Controls.Add(this);
		}

		internal BaseControl(XmlNode node)
		{
			GuiMgr.Controls.Add(this);
			GuiMgr.XmlSerializer.ImportTypeProperties(typeof(BaseControl), node, this);
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the name of the control.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets the position of the control.
		/// </summary>
		public Position Position
		{
			get { return position; }
			set
			{
				Position old = position;
				position = value;
				if (old != value) OnPositionChanged(old, value);
			}
		}

		/// <summary>
		/// Gets or sets the size of the control.
		/// </summary>
		public Size Size
		{
			get { return size; }
			set
			{
				Size old = size;
				size = value;
				if (old != value) OnSizeChanged(old, value);
			}
		}

		/// <summary>
		/// Gets the position of the control on the screen.
		/// </summary>
		public Position DerivedPosition
		{
			get { return position; }
		}

		/// <summary>
		/// Gets a value indicating whether the control has the focus.
		/// </summary>
		public bool Focused
		{
			get { return focused; }
			internal set
			{
				if (focused == value) return;
				focused = value;
				if (value) OnGotFocus();
				else OnLostFocus();
			}
		}

		/// <summary>
		/// Gets or sets what has changed since the last frame.
		/// </summary>
		protected internal virtual UpdateTypes UpdateType
		{
			get { return updateType; }
			set { updateType = value; }
		}

		/// <summary>
		/// Gets the elements the control draws, its foreground ones first.
		/// </summary>
		protected virtual Collection<BaseElement> ElementBucket
		{
			get { return new Collection<BaseElement>(); }
		}

		internal Collection<BaseElement> Elements
		{
			get { return ElementBucket; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Places the elements after the control has moved or been resized.
		/// </summary>
		public virtual void ResetPositionAndSize()
		{
		}

		/// <summary>
		/// Releases the control and removes it from <see cref="GuiMgr"/>.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			GuiMgr.Controls.Remove(this);
			MouseDown = null;
			MouseUp = null;
			KeyDown = null;
		}

		/// <summary>
		/// Brings the elements up to date with what has changed since the last frame.
		/// </summary>
		protected internal virtual void Update()
		{
			if (updateType.IsFlagSet(UpdateTypes.Position) || updateType.IsFlagSet(UpdateTypes.Size))
				ResetPositionAndSize();
			if (updateType.IsFlagSet(UpdateTypes.Texture))
			{
				foreach (BaseElement element in ElementBucket)
					element.UpdateType |= UpdateTypes.Texture;
			}
		}

		protected virtual void OnGotFocus()
		{
		}

		protected virtual void OnLostFocus()
		{
		}

		protected internal virtual void OnKeyPressed(KeyEvent e)
		{
			if (KeyDown != null) KeyDown(this, new KeyboardEventArgs(e));
		}

		protected internal virtual void OnMouseEnter()
		{
		}

		protected internal virtual void OnMouseLeave()
		{
		}

		protected internal virtual void OnMousePressed(MouseButton mb)
		{
			if (MouseDown != null) MouseDown(this, new MouseEventArgs(mb));
		}

		protected internal virtual void OnMouseReleased(MouseButton mb)
		{
			if (MouseUp != null) MouseUp(this, new MouseEventArgs(mb));
		}

		protected virtual void OnPositionChanged(Position oldPosition, Position newPosition)
		{
			UpdateType |= UpdateTypes.Position;
		}

		protected virtual void OnSizeChanged(Size oldSize, Size newSize)
		{
			UpdateType |= UpdateTypes.Size;
		}

		#endregion Methods
	}
}
