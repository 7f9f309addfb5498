using System.Collections.Generic;
using Mogre;

namespace Miyagi.Rendering
{
	/// <summary>
	/// Quads drawn with one texture in one colour.
	/// </summary>
	public class Sprite
	{
		#region Fields

		private ColourValue colour = new ColourValue(1, 1, 1, 1);
		private List<Quad> quads = new List<Quad>();
		private string textureName;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets or sets the colour the texture is drawn in; white by default.
		/// </summary>
		public ColourValue Colour
		{
			get { return colour; }
			set { colour = value; }
		}

		/// <summary>
		/// Gets the number of quads.
		/// </summary>
		public int QuadCount
		{
			get { return quads.Count; }
		}

		/// <summary>
		/// Gets or sets the texture file.
		/// </summary>
		public string TextureName
		{
			get { return textureName; }
			set { textureName = value; }
		}

		#endregion Properties

		#region Methods

		public void AddQuad(Quad quad)
		{
			quads.Add(quad);
		}

		public Quad GetQuad(int index)
		{
			return quads[index];
		}

		#endregion Methods
	}
}
