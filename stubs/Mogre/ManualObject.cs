// Stand-in for the Mogre engine binding: a manual object that keeps the geometry it is given
// instead of drawing it, one section for each Begin...End.
using System.Collections.Generic;

namespace Mogre
{
	public class RenderOperation
	{
		public enum OperationTypes
		{
			OT_TRIANGLE_LIST
		}
	}

	public class ManualObject : MovableObject
	{
		private List<Section> sections = new List<Section>();

		public bool UseIdentityProjection { get; set; }

		public bool UseIdentityView { get; set; }

		/// <summary>
		/// Gets the sections made since the last Clear.
		/// </summary>
		public List<Section> Sections
		{
			get { return sections; }
		}

		public void Clear()
		{
			sections.Clear();
		}

		public void Begin(string materialName, RenderOperation.OperationTypes opType)
		{
			sections.Add(new Section(materialName));
		}

		/// <summary>
		/// Starts a vertex; the calls after it until the next Position fill it in.
		/// </summary>
		public void Position(float x, float y, float z)
		{
			Vertex vertex = new Vertex();
			vertex.X = x;
			vertex.Y = y;
			vertex.Z = z;
			CurrentSection.Vertices.Add(vertex);
		}

		public void TextureCoord(float u, float v)
		{
			CurrentVertex.U = u;
			CurrentVertex.V = v;
		}

		public void Colour(ColourValue colour)
		{
			CurrentVertex.Colour = colour;
		}

		public void End()
		{
		}

		private Section CurrentSection
		{
			get { return sections[sections.Count - 1]; }
		}

		private Vertex CurrentVertex
		{
			get { return CurrentSection.Vertices[CurrentSection.Vertices.Count - 1]; }
		}

		/// <summary>
		/// The vertices given between one Begin and its End.
		/// </summary>
		public class Section
		{
			internal Section(string materialName)
			{
				MaterialName = materialName;
				Vertices = new List<Vertex>();
			}

			public string MaterialName { get; private set; }

			public List<Vertex> Vertices { get; private set; }
		}

		public class Vertex
		{
			public float X, Y, Z, U, V;
			public ColourValue Colour;
		}
	}
}
