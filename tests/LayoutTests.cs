/*
 * Loads a layout through GuiMgr and checks the controls it makes in file order, with their names,
 * positions, sizes, text and material schemes. It also checks that a Quaternion read back from its
 * invariant text keeps the w, x, y, z order. A scheme made beforehand is reused by name, because
 * XmlSerializer looks a name up in GuiMgr.MaterialSchemeList before making one.
 */
using Miyagi.Controls;
using Miyagi.Core;
using Miyagi.Internals;
using Mogre;
using Xunit;

namespace Miyagi.Tests
{
	public class LayoutTests : GuiTest
	{
		[Fact]
		public void LayoutFileMakesItsControlsWithTheirProperties()
		{
			MaterialScheme skin = GuiMgr.CreateMaterialScheme("Btn", typeof(Button), "skin/btn.png", true);
			GuiMgr.LoadLayout("layout.xml");
			Assert.Equal(4, GuiMgr.Controls.Count);

			Label title = Assert.IsType<Label>(GuiMgr.Controls[0]);
			Assert.Equal("title", title.Name);
			Assert.Equal(new Position(10, 20), title.Position);
			Assert.Equal(new Size(200, 16), title.Size);
			Assert.Equal("Options", title.Text.Text);
			Assert.Equal("font.png", title.Text.FontName);
			// The text area takes the control's size, 200 x 16.
			Assert.Equal(new Size(200, 16), title.Text.AreaSize);
			Assert.Equal(1f, title.Text.Colour.r);
			Assert.Equal(0f, title.Text.Colour.g);

			// The button names a scheme that exists.
			Button ok = Assert.IsType<Button>(GuiMgr.Controls[1]);
			Assert.Equal("ok", ok.Name);
			Assert.Same(skin, ok.MaterialScheme);
			Assert.Equal("skin/btn.png", ok.Texture.FileName);
			Assert.Equal(string.Empty, ok.Text.Text);
			// The button's text element has the button's size as its area even with empty text.
			Assert.Equal(new Size(100, 30), ok.Text.AreaSize);

			// Without Text or Texture elements a control still loads; MaterialSchemeName is ignored.
			Button plain = Assert.IsType<Button>(GuiMgr.Controls[2]);
			Assert.Equal("plain", plain.Name);
			Assert.Null(plain.MaterialScheme);

			// The check box is checked after its scheme, made for a check box, is set.
			CheckBox sound = Assert.IsType<CheckBox>(GuiMgr.Controls[3]);
			Assert.True(sound.Checked);
			Assert.Equal("Chk.Checked", sound.Texture.FileName);
			// Chk was not made beforehand, so loading made it for the control's own type, a check
			// box, leaving two schemes in the list.
			Assert.Same(sound.MaterialScheme, GuiMgr.MaterialSchemeList["Chk"]);
			Assert.Equal(2, GuiMgr.MaterialSchemeList.Count);
		}

		[Fact]
		public void QuaternionTextReadsBackInTheOrderItIsWritten()
		{
			// Values 1, 2, 3, 4 must come back as w = 1, x = 2, y = 3, z = 4.
			Quaternion q = new Quaternion(1, 2, 3, 4).ToInvariant().ToQuaternion();
			Assert.Equal(new float[] { 1, 2, 3, 4 }, new float[] { q.w, q.x, q.y, q.z });
		}
	}
}
