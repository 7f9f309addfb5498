/*
 * Drives controls with mouse and key events injected through GuiMgr and checks where they land. A
 * button shows one material and text colour each through enter, press, release and leave. A click
 * toggles and focuses a check box, and a press elsewhere clears that focus. Mouse buttons reach
 * the topmost control under the pointer and keys the focused one. A press acts at the last
 * position moved to.
 */
using System;
using Miyagi.Controls;
using Miyagi.Controls.Events;
using Miyagi.Core;
using Mogre;
using MOIS;
using Xunit;

namespace Miyagi.Tests
{
	public class InputTests : GuiTest
	{
		[Fact]
		public void ButtonFollowsTheMouseThroughItsMaterialsAndTextColours()
		{
			// The button covers x 10 to 110 and y 20 to 50; each mouse event sets its text colour
			// from the matching entry of the text scheme.
			Button button = new Button("ok", "Btn", new Size(100, 30), new Position(10, 20));
			TextScheme text = new TextScheme("Txt");
			text.Colours[MaterialChangingEvent.MouseEnter] = new ColourValue(1, 0, 0, 1);
			text.Colours[MaterialChangingEvent.MousePressed] = new ColourValue(0, 1, 0, 1);
			text.Colours[MaterialChangingEvent.MouseReleased] = new ColourValue(0, 0, 1, 1);
			text.Colours[MaterialChangingEvent.MouseLeave] = new ColourValue(0, 0, 0, 1);
			button.Text.TextScheme = text;

			GuiMgr.InjectMouseMoved(50, 30);
			Assert.Equal("Btn.MouseEnter", button.Texture.FileName);
			Assert.Equal(1f, button.Text.Colour.r);
			// Pressing focuses the button, and from then on its material names carry Focused
			// before the event.
			GuiMgr.InjectMousePressed(MouseButtonID.MB_Left);
			Assert.True(button.Focused);
			Assert.Equal("Btn.Focused.MousePressed", button.Texture.FileName);
			Assert.Equal(1f, button.Text.Colour.g);
			GuiMgr.InjectMouseReleased(MouseButtonID.MB_Left);
			Assert.Equal("Btn.Focused.MouseReleased", button.Texture.FileName);
			Assert.Equal(1f, button.Text.Colour.b);
			// x = 110 lies on the right edge and already counts as outside, so this move is a
			// leave, whose colour is black.
			GuiMgr.InjectMouseMoved(110, 30);
			Assert.Equal("Btn.Focused.MouseLeave", button.Texture.FileName);
			Assert.Equal(0f, button.Text.Colour.b);
		}

		[Fact]
		public void ClickingACheckBoxTogglesItAndAPressElsewhereTakesItsFocus()
		{
			CheckBox box = new CheckBox("chk", "Chk", new Size(20, 20));
			int changes = 0;
			box.CheckedChanged += delegate { changes++; };

			// With no position given the box sits at 0,0, so 5,5 is inside; one press both checks
			// and focuses it.
			GuiMgr.InjectMouseMoved(5, 5);
			GuiMgr.InjectMousePressed(MouseButtonID.MB_Left);
			Assert.True(box.Checked);
			Assert.Equal(1, changes);
			Assert.Equal("Chk.Focused.Checked.MousePressed", box.Texture.FileName);

			GuiMgr.InjectMouseMoved(50, 50);
			// A press at 50,50 misses the box, which loses focus and falls back to the plain
			// checked material while staying checked.
			GuiMgr.InjectMousePressed(MouseButtonID.MB_Left);
			Assert.False(box.Focused);
			Assert.Equal("Chk.Checked", box.Texture.FileName);
			Assert.True(box.Checked);
		}

		[Fact]
		public void MouseAndKeyEventsReachTheRightControl()
		{
			Label below = new Label("below", new Size(100, 100));
			Label above = new Label("above", new Size(50, 50), new Position(25, 25));
			// below covers 0 to 100 and above 25 to 75 on both axes, so 30,30 hits both.
			MouseButton down = MouseButton.Left, up = MouseButton.Left;
			int belowPresses = 0;
			ConsoleKey key = ConsoleKey.NoName;
			above.MouseDown += delegate(object sender, MouseEventArgs e) { down = e.MouseButton; };
			above.MouseUp += delegate(object sender, MouseEventArgs e) { up = e.MouseButton; };
			above.KeyDown += delegate(object sender, KeyboardEventArgs e) { key = e.KeyCode; };
			below.MouseDown += delegate { belowPresses++; };
			// A key that reached below would throw and fail the test.
			below.KeyDown += delegate { throw new InvalidOperationException(); };

			// The control made last is on top.
			GuiMgr.InjectMouseMoved(30, 30);
			GuiMgr.InjectMousePressed(MouseButtonID.MB_Right);
			// Press and release are reported apart, each with its own button mapped from the MOIS
			// id.
			GuiMgr.InjectMouseReleased(MouseButtonID.MB_Middle);
			Assert.Equal(MouseButton.Right, down);
			Assert.Equal(MouseButton.Middle, up);
			Assert.Equal(0, belowPresses);

			// The press focused above, so the key goes there; KC_A arrives as ConsoleKey.A.
			GuiMgr.InjectKeyPressed(new MOIS.KeyEvent(KeyCode.KC_A));
			Assert.Equal(ConsoleKey.A, key);

			// A press over no control leaves none focused, so a key reaches nobody.
			GuiMgr.InjectMouseMoved(200, 200);
			GuiMgr.InjectMousePressed(MouseButtonID.MB_Left);
			Assert.False(above.Focused);
			key = ConsoleKey.NoName;
			GuiMgr.InjectKeyPressed(new MOIS.KeyEvent(KeyCode.KC_A));
			Assert.Equal(ConsoleKey.NoName, key);
		}
	}
}
