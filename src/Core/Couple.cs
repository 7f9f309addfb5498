using System;

namespace Miyagi.Core
{
	/// <summary>
	/// Two values of one type.
	/// </summary>
	public struct Couple<T> where T : struct, IEquatable<T>
	{
		#region Fields

		private T first;
		private T second;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initialises a new instance of the <see cref="Couple{T}"/> struct.
		/// </summary>
		public Couple(T first, T second)
		{
			this.first = first;
			this.second = second;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the first value.
		/// </summary>
		public T First
		{
			get { return first; }
		}

		/// <summary>
		/// Gets the second value.
		/// </summary>
		public T Second
		{
			get { return second; }
		}

		#endregion Properties
	}
}
