namespace Miyagi.Rendering
{
	/// <summary>
	/// A rectangle on the screen in pixels, with the part of the texture drawn on it.
	/// </summary>
	public struct Quad
	{
		public Quad(float left, float top, float right, float bottom, float u1, float v1, float u2, float v2)
			: this()
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
			U1 = u1;
			V1 = v1;
			U2 = u2;
			V2 = v2;
		}

		public float Left { get; private set; }

		public float Top { get; private set; }

		public float Right { get; private set; }

		public float Bottom { get; private set; }

		/// <summary>
		/// Gets the texture coordinate at the left.
		/// </summary>
		public float U1 { get; private set; }

		/// <summary>
		/// Gets the texture coordinate at the top.
		/// </summary>
		public float V1 { get; private set; }

		/// <summary>
		/// Gets the texture coordinate at the right.
		/// </summary>
		public float U2 { get; private set; }

		/// <summary>
		/// Gets the texture coordinate at the bottom.
		/// </summary>
		public float V2 { get; private set; }
	}
}
