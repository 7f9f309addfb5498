/*
 * Draws controls through GuiMgr into the in-memory Mogre objects and checks the geometry left
 * behind. Each sprite becomes one ManualObject section named after its material, with six
 * vertices, two triangles, per quad. The constructor makes two windows, starts GuiMgr on a fresh
 * scene and keeps the object GuiMgr attaches first. Frame runs one update and returns the
 * sections, which AssertRectangle reads in screen units.
 */
using System.Collections.Generic;
using Miyagi.Controls;
using Miyagi.Core;
using Mogre;
using Xunit;

namespace Miyagi.Tests
{
	public class DrawingTests : GuiTest
	{
		private readonly ManualObject drawn;

		public DrawingTests()
		{
			// The first window made is the primary one; the rectangles below are all checked
			// against its 800 x 600, not the 100 x 100 of the second.
			Root root = new Root();
			root.CreateRenderWindow("main", 800, 600, false);
			root.CreateRenderWindow("second", 100, 100, false);
			SceneManager scene = root.CreateSceneManager(SceneType.ST_GENERIC);
			GuiMgr.Initialise(root, scene);
			drawn = (ManualObject)scene.RootSceneNode.GetAttachedObject(0);
		}

		/// <summary>
		/// Returns the live section list, not a copy, so a list kept from an earlier call shows
		/// whatever the last update left.
		/// </summary>
		private List<ManualObject.Section> Frame()
		{
			GuiMgr.Update();
			return drawn.Sections;
		}

		private static void AssertRectangle(ManualObject.Section section, int first, float left, float top, float right, float bottom)
		{
			// Pixels map to -1..1 across the 800 x 600 window, y pointing up.
			List<ManualObject.Vertex> v = section.Vertices;
			// Vertex first is the top-left corner and first + 5 the bottom-right; x = 10 gives 10
			// / 400 - 1 = -0.975, y = 20 gives 1 - 20 / 300 ≈ 0.933.
			Assert.Equal(left / 400 - 1, v[first].X, 4);
			Assert.Equal(1 - top / 300, v[first].Y, 4);
			Assert.Equal(right / 400 - 1, v[first + 5].X, 4);
			Assert.Equal(1 - bottom / 300, v[first + 5].Y, 4);
		}

		[Fact]
		public void ButtonIsDrawnAsItsRectangleInScreenSpace()
		{
			new Button("ok", "Btn", new Size(100, 30), new Position(10, 20));
			Assert.True(drawn.UseIdentityProjection && drawn.UseIdentityView);

			ManualObject.Section section = Assert.Single(Frame());
			Assert.Equal("Btn", section.MaterialName);
			Assert.Equal(6, section.Vertices.Count);
			// Position 10,20 plus size 100 x 30 gives the rectangle 10,20 to 110,50, with the
			// whole texture from U = 0 to V = 1.
			AssertRectangle(section, 0, 10, 20, 110, 50);
			Assert.Equal(0f, section.Vertices[0].U);
			Assert.Equal(1f, section.Vertices[5].V);
		}

		[Fact]
		public void BorderAndTextAreDrawnAroundAndOverTheTexture()
		{
			Button button = new Button("ok", "Btn", new Size(100, 30), new Position(10, 20));
			button.Border.Size = new BorderSize(1, 2, 3, 4);
			button.Text.FontName = "font.png";
			button.Text.Text = "AB";

			List<ManualObject.Section> sections = Frame();
			// The border is drawn first, the texture over it and the text last.
			Assert.Equal(new[] { "Btn.Border", "Btn", "font.png" }, sections.ConvertAll(s => s.MaterialName));
			Assert.Equal(24, sections[0].Vertices.Count);
			// Border sizes run left 1, top 2, right 3, bottom 4: the top strip spans 10 - 1 = 9 to
			// 110 + 3 = 113 across and 20 - 2 = 18 to 20 down; the other three strips follow
			// likewise.
			AssertRectangle(sections[0], 0, 9, 18, 113, 20);
			AssertRectangle(sections[0], 6, 9, 50, 113, 54);
			AssertRectangle(sections[0], 12, 9, 20, 10, 50);
			AssertRectangle(sections[0], 18, 110, 20, 113, 50);

			// One quad a character, 8 x 16; 'B' (66) sits in column 2, row 4 of the font.
			Assert.Equal(12, sections[2].Vertices.Count);
			// B is the second character, so it starts 8 pixels in: 10 + 8 = 18 to 26 across and 20
			// to 20 + 16 = 36 down.
			AssertRectangle(sections[2], 6, 18, 20, 26, 36);
			Assert.Equal(2 / 16f, sections[2].Vertices[6].U);
			Assert.Equal(4 / 16f, sections[2].Vertices[6].V);

			// A character that would end past the area is left out; no text, no sprite.
			button.Text.AreaSize = new Size(12, 16);
			// A ends at 8 inside the 12 pixel wide area, B would end at 16, so only one quad of
			// six vertices is left.
			Assert.Equal(6, Frame()[2].Vertices.Count);
			button.Text.Text = string.Empty;
			Assert.Equal(2, Frame().Count);
		}

		[Fact]
		public void ChangesAfterTheFirstFrameAreDrawnOnTheNext()
		{
			Label label = new Label("lbl", new Size(100, 20));
			label.Text.FontName = "font.png";
			label.Text.Text = "A";
			Button button = new Button("ok", "Btn", new Size(100, 30), new Position(10, 20));
			button.Text.TextScheme = new TextScheme("Txt");
			Frame();

			// The label's A moves to 200,100 and spans 8 x 16; the button moves to 300,150 with
			// size 50 x 60, giving 300,150 to 350,210.
			label.Position = new Position(200, 100);
			button.Position = new Position(300, 150);
			button.Size = new Size(50, 60);
			List<ManualObject.Section> sections = Frame();
			AssertRectangle(sections[0], 0, 200, 100, 208, 116);
			AssertRectangle(sections[1], 0, 300, 150, 350, 210);

			// The kept list is not redrawn yet, so it still shows the old material until the next
			// frame.
			button.MaterialScheme.FileName = "skin/btn.png";
			Assert.Equal("Btn", sections[1].MaterialName);
			Assert.Equal("skin/btn.png", Frame()[1].MaterialName);

			// The text colour drawn follows the button's text scheme.
			button.Text.TextScheme.Colours[MaterialChangingEvent.MouseEnter] = new ColourValue(1, 0, 0, 1);
			// With text and a font the button's text becomes the third section; 310,160 lies
			// inside the button, so the MouseEnter colour, red, is drawn and green is 0.
			button.Text.Text = "A";
			button.Text.FontName = "font.png";
			GuiMgr.InjectMouseMoved(310, 160);
			Assert.Equal(0f, Frame()[2].Vertices[0].Colour.g);
		}
	}
}
