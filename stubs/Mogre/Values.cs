// Stand-in for the Mogre engine binding: the value types the library reads and writes.
namespace Mogre
{
	/// <summary>
	/// A colour of red, green, blue and alpha parts from 0 to 1.
	/// </summary>
	public struct ColourValue
	{
		public float r, g, b, a;

		public ColourValue(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>
	/// A vector of four parts.
	/// </summary>
	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	/// <summary>
	/// A rotation as a quaternion.
	/// </summary>
	public struct Quaternion
	{
		public float w, x, y, z;

		public Quaternion(float w, float x, float y, float z)
		{
			this.w = w;
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}
}
