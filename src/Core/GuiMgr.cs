using System;
using System.Collections.ObjectModel;
using Miyagi.Controls;
using Miyagi.Serialization;

namespace Miyagi.Core
{
	/// <summary>
	/// Holds every control and material scheme of the game.
	/// </summary>
	public static class GuiMgr
	{
		#region Fields

		private static Collection<BaseControl> controls = new Collection<BaseControl>();
		private static MaterialSchemeCollection materialSchemeList = new MaterialSchemeCollection();
		private static XmlSerializer xmlSerializer = new XmlSerializer();

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets every control not yet disposed, in the order they were made; later ones are on top.
		/// </summary>
		public static Collection<BaseControl> Controls
		{
			get { return controls; }
		}

		/// <summary>
		/// Gets the material schemes.
		/// </summary>
		public static MaterialSchemeCollection MaterialSchemeList
		{
			get { return materialSchemeList; }
		}

		internal static XmlSerializer XmlSerializer
		{
			get { return xmlSerializer; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Creates a material scheme and adds it to <see cref="MaterialSchemeList"/>.
		/// </summary>
		/// <param name="name">The name of the scheme.</param>
		/// <param name="controlType">The type of control whose materials are defined.</param>
		/// <param name="fileName">The texture file the material names are mapped onto.</param>
		/// <param name="createTextures">Whether to define the materials the control asks for.</param>
		/// <returns>The new scheme.</returns>
		public static MaterialScheme CreateMaterialScheme(string name, Type controlType, string fileName, bool createTextures)
		{
			MaterialScheme scheme = new MaterialScheme(name, controlType, fileName, createTextures);
			materialSchemeList.Add(scheme);
			return scheme;
		}

		#endregion Methods
	}
}
