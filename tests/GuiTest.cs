using System;
using Miyagi.Controls;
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
			// Cleared first, so that a control left half made by a failed test spoils no other.
			BaseControl[] made = new BaseControl[GuiMgr.Controls.Count];
			GuiMgr.Controls.CopyTo(made, 0);
			GuiMgr.Controls.Clear();
			GuiMgr.MaterialSchemeList.Clear();
			foreach (BaseControl control in made) control.Dispose();
		}
	}
}
