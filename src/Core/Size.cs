using System.ComponentModel;
using Miyagi.Internals.EditorHelper;

namespace Miyagi.Core
{
	/// <summary>
	/// A width and a height in pixels.
	/// </summary>
	[TypeConverter(typeof(SizeConverter))]
	public struct Size
	{
		#region Fields

		/// <summary>
		/// The size with no width and no height.
		/// </summary>
		public static readonly Size Zero = new Size(0, 0);

		private int width;
		private int height;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initialises a new instance of the <see cref="Size"/> struct.
		/// </summary>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		public Size(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the width.
		/// </summary>
		public int Width
		{
			get { return width; }
		}

		/// <summary>
		/// Gets the height.
		/// </summary>
		public int Height
		{
			get { return height; }
		}

		#endregion Properties

		#region Methods

		public static bool operator ==(Size left, Size right)
		{
			return left.width == right.width && left.height == right.height;
		}

		public static bool operator !=(Size left, Size right)
		{
			return !(left == right);
		}

		public override bool Equals(object obj)
		{
			return obj is Size && this == (Size)obj;
		}

		public override int GetHashCode()
		{
			return width ^ (height << 16);
		}

		#endregion Methods
	}
}
