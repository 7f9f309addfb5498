using System;
using Miyagi.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Miyagi.Tests
{
	/// <summary>
	/// GuiMgr is static: each test leaves it as it found it.
	/// </summary>
	public abstract class GuiTest : IDisposable
	{
		public void Dispose()
		{
			while (GuiMgr.Controls.Count > 0) GuiMgr.Controls[0].Dispose();
			GuiMgr.MaterialSchemeList.Clear();
		}
	}
}
