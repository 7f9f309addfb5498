// Stand-in for the Mogre engine binding: render targets are sizes kept in memory.
using System;
using System.Collections.Generic;

namespace Mogre
{
	/// <summary>
	/// Holds the render targets in the order they were made.
	/// </summary>
	public class RenderSystem
	{
		internal readonly List<RenderTarget> Targets = new List<RenderTarget>();

		public RenderTargetIterator GetRenderTargetIterator()
		{
			return new RenderTargetIterator(Targets);
		}

		/// <summary>
		/// Walks the render targets; MoveNext before the first Current.
		/// </summary>
		public class RenderTargetIterator : IDisposable
		{
			private readonly List<RenderTarget> targets;
			private int index = -1;

			internal RenderTargetIterator(List<RenderTarget> targets)
			{
				this.targets = targets;
			}

			public RenderTarget Current
			{
				get { return targets[index]; }
			}

			public bool MoveNext()
			{
				return ++index < targets.Count;
			}

			public void Dispose()
			{
				index = targets.Count;
			}
		}
	}

	public class RenderTarget
	{
		internal RenderTarget(bool isPrimary, uint width, uint height)
		{
			IsPrimary = isPrimary;
			Width = width;
			Height = height;
		}

		public bool IsPrimary { get; private set; }

		public uint Width { get; private set; }

		public uint Height { get; private set; }
	}

	public class RenderWindow : RenderTarget
	{
		internal RenderWindow(bool isPrimary, uint width, uint height)
			: base(isPrimary, width, height)
		{ }
	}
}
