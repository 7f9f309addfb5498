using System.ComponentModel;
using Miyagi.Internals.EditorHelper;

namespace Miyagi.Core
{
	/// <summary>
	/// A position on the screen in pixels, from the top left.
	/// </summary>
	[TypeConverter(typeof(PositionConverter))]
	public struct Position
	{
		#region Fields

		private int x;
		private int y;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initialises a new instance of the <see cref="Position"/> struct.
		/// </summary>
		/// <param name="x">The horizontal position.</param>
		/// <param name="y">The vertical position.</param>
		public Position(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the horizontal position.
		/// </summary>
		public int X
		{
			get { return x; }
		}

		/// <summary>
		/// Gets the vertical position.
		/// </summary>
		public int Y
		{
			get { return y; }
		}

		#endregion Properties

		#region Methods

		public static bool operator ==(Position left, Position right)
		{
			return left.x == right.x && left.y == right.y;
		}

		public static bool operator !=(Position left, Position right)
		{
			return !(left == right);
		}

		public override bool Equals(object obj)
		{
			return obj is Position && this == (Position)obj;
		}

		public override int GetHashCode()
		{
			return x ^ (y << 16);
		}

		#endregion Methods
	}
}
