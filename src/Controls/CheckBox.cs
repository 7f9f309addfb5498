using System;
using System.ComponentModel;
using System.Xml;
using Miyagi.Core;

namespace Miyagi.Controls
{
	/// <summary>
	/// Button that toggles a checked state on each mouse press and adds a checked suffix to its
	/// material name.
	/// </summary>
	public class CheckBox : Button
	{
		private const string CheckedMaterial = ".Checked";

		#region Fields

		private bool ischecked;

		#endregion Fields

		#region Events

		/// <summary>
		/// Occurs when CheckedState is changed.
		/// </summary>
		public event EventHandler CheckedChanged;

		#endregion Events

		#region Constructors

		/// <summary>
		/// Initialises a new instance of the <see cref="CheckBox"/> class.
		/// </summary>
		/// <param name="name">The name of the control.</param>
		public CheckBox(string name)
			: this(name, string.Empty)
		{ }

		/// <summary>
		/// Initialises a new instance of the <see cref="CheckBox"/> class.
		/// </summary>
		/// <param name="name">The name of the control.</param>
		/// <param name="material">The material name.</param>
		public CheckBox(string name, string material)
			: this(name, material, Size.Zero)
		{ }

		/// <summary>
		/// Initialises a new instance of the <see cref="CheckBox"/> class.
		/// </summary>
		/// <param name="name">The name of the control.</param>
		/// <param name="material">The material name.</param>
		/// <param name="size">The size of the control.</param>
		public CheckBox(string name, string material, Size size)
			: this(name, material, size, new Position(0, 0))
		{ }

		/// <summary>
		/// Initialises a new instance of the <see cref="CheckBox"/> class.
		/// </summary>
		/// <param name="name">The name of the control.</param>
		/// <param name="material">The material name.</param>
		/// <param name="size">The size of the control.</param>
		/// <param name="position">The position of the control.</param>
		public CheckBox(string name, string material, Size size, Position position)
			: base(name, material, size, position)
		{ }

		internal CheckBox(XmlNode node)
			: base(node)
		{
			GuiMgr.XmlSerializer.ImportTypeProperties(typeof(CheckBox), node, this);
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether the control is currently checked.
		/// </summary>
		[Category("Behavior")]
		[Description("Indicates whether the control is checked.")]
		[Miyagi.Serialization.LoadOrder(1)]
		public bool Checked
		{
			// The setter only dispatches to OnChecked or OnUnchecked, which set the field, so
			// overrides of those methods decide the state.
			get { return ischecked; }
			set
			{
				if (this.ischecked != value)
				{
					if (value) OnChecked();
					else OnUnchecked();
				}
			}
		}

		public override string CombinedMaterialName
		{
			get
			{
				// The checked suffix is added after the focus suffix. For example, "Btn" focused
				// and checked gives "Btn.Focused.Checked".
				return ischecked ? base.CombinedMaterialName + CheckedMaterial : base.CombinedMaterialName;
			}
		}

		#endregion Properties

		#region Methods

		protected internal override void OnMousePressed(MouseButton mb)
		{
			// Toggling before the base runs means the press material lookup in Button already
			// includes the checked suffix.
			Checked = !Checked;
			base.OnMousePressed(mb);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			CheckedChanged = null;
		}

		/// <summary>
		/// Called when the control is checked.
		/// </summary>
		protected virtual void OnChecked()
		{
			// The field is set before the texture lookup, because CombinedMaterialName reads it.
			if (!ischecked)
			{
				ischecked = true;

				if (MaterialScheme != null)
					Texture.FileName = MaterialScheme.Textures[CombinedMaterialName];
				if (CheckedChanged != null)
					CheckedChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Called when the control is unchecked.
		/// </summary>
		protected virtual void OnUnchecked()
		{
			// The field is cleared first, so the lookup uses the name without the checked suffix.
			if (ischecked)
			{
				ischecked = false;

				if (MaterialScheme != null)
					Texture.FileName = MaterialScheme.Textures[CombinedMaterialName];
				if (CheckedChanged != null)
					CheckedChanged(this, EventArgs.Empty);
			}
		}

		#endregion Methods
	}
}
