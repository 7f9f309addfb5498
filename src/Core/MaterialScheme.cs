using System;
using System.Collections.Generic;
using System.IO;
using Miyagi.Controls;
using Miyagi.Internals;

namespace Miyagi.Core
{
	/// <summary>
	/// A named set of materials, each with the texture file it draws.
	/// </summary>
	public class MaterialScheme
	{
		#region Fields

		private string fileName;
		private string name;
		private Dictionary<string, string> textures = new Dictionary<string, string>();

		#endregion Fields

		#region Events

		/// <summary>
		/// Occurs when the FileName property value changes.
		/// </summary>
		public event EventHandler FileNameChanged;

		#endregion Events

		#region Constructors

		/// <summary>
		/// Initialises a new instance of the <see cref="MaterialScheme"/> class.
		/// </summary>
		/// <param name="name">The name of the scheme, which begins each of its material names.</param>
		/// <param name="controlType">The type of control whose materials are defined.</param>
		/// <param name="fileName">The texture file the material names are mapped onto.</param>
		/// <param name="createTextures">Whether to define the materials the control asks for.</param>
		public MaterialScheme(string name, Type controlType, string fileName, bool createTextures)
		{
			this.name = name;
			this.fileName = fileName;

			if (createTextures)
			{
				List<string> bases = new List<string>();
				bases.Add(name);
				bases.Add(name + ".Focused");
				if (typeof(CheckBox).IsAssignableFrom(controlType))
				{
					bases.Add(name + ".Checked");
					bases.Add(name + ".Focused.Checked");
				}

				foreach (string material in bases)
				{
					textures[material] = null;
					textures[material + ".Border"] = null;
					if (typeof(Button).IsAssignableFrom(controlType))
					{
						foreach (MaterialChangingEvent e in Enum.GetValues(typeof(MaterialChangingEvent)))
							textures[material + "." + e.ToString()] = null;
					}
				}
				CreateTextures();
			}
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the texture file; a change maps every material onto the new file.
		/// </summary>
		public string FileName
		{
			get { return fileName; }
			set
			{
				fileName = value;
				CreateTextures();
				if (FileNameChanged != null) FileNameChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets the name of the scheme.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Gets the texture file name of each material, by material name.
		/// </summary>
		public Dictionary<string, string> Textures
		{
			get { return textures; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Gets a value indicating whether the scheme defines the material.
		/// </summary>
		public bool IsMaterialDefined(string materialName)
		{
			return textures.ContainsKey(materialName);
		}

		/// <summary>
		/// Maps each material name onto the file: for example "Btn.Focused" in scheme "Btn" with
		/// file "skin/btn.png" gives "skin/btn.Focused.png".
		/// </summary>
		private void CreateTextures()
		{
			string extension = Path.GetExtension(fileName);
			string stem = fileName.Substring(0, fileName.Length - extension.Length);
			foreach (string material in new List<string>(textures.Keys))
				textures[material] = material.ReplaceFirst(name, stem) + extension;
		}

		#endregion Methods
	}
}
