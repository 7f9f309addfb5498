namespace Miyagi.Core
{
	/// <summary>
	/// The thickness of each side of a border in pixels.
	/// </summary>
	public struct BorderSize
	{
		#region Fields

		/// <summary>
		/// The border size with no thickness on any side.
		/// </summary>
		public static readonly BorderSize Zero = new BorderSize(0, 0, 0, 0);

		private int left;
		private int top;
		private int right;
		private int bottom;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initialises a new instance of the <see cref="BorderSize"/> struct.
		/// </summary>
		public BorderSize(int left, int top, int right, int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the thickness of the left side.
		/// </summary>
		public int Left
		{
			get { return left; }
		}

		/// <summary>
		/// Gets the thickness of the top side.
		/// </summary>
		public int Top
		{
			get { return top; }
		}

		/// <summary>
		/// Gets the thickness of the right side.
		/// </summary>
		public int Right
		{
			get { return right; }
		}

		/// <summary>
		/// Gets the thickness of the bottom side.
		/// </summary>
		public int Bottom
		{
			get { return bottom; }
		}

		#endregion Properties

		#region Methods

		public static bool operator ==(BorderSize a, BorderSize b)
		{
			return a.left == b.left && a.top == b.top && a.right == b.right && a.bottom == b.bottom;
		}

		public static bool operator !=(BorderSize a, BorderSize b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is BorderSize && this == (BorderSize)obj;
		}

		public override int GetHashCode()
		{
			return left ^ (top << 8) ^ (right << 16) ^ (bottom << 24);
		}

		#endregion Methods
	}
}
