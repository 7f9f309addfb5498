/*
 * Checks, through the static GuiMgr, the state controls keep outside of drawing. A button's
 * textures follow its material scheme, and a check box swaps to checked materials. A label's text
 * area follows the label's size until it is set apart. A material scheme derives its texture files
 * from one file name, and Size and Position convert from and to comma-separated text. Each test
 * builds its controls directly and relies on GuiTest to empty GuiMgr afterwards.
 */
using System;
using System.ComponentModel;
using Miyagi.Controls;
using Miyagi.Controls.Elements;
using Miyagi.Controls.Elements.Owner;
using Miyagi.Core;
using Xunit;

namespace Miyagi.Tests
{
	public class ControlTests : GuiTest
	{
		[Fact]
		public void ButtonTakesItsTexturesFromTheMaterialScheme()
		{
			// A new control enters GuiMgr.Controls as it is made; with "Btn" given, its texture
			// file is "Btn" before any scheme is set.
			Button button = new Button("ok", "Btn", new Size(100, 30));
			Assert.Equal("Btn", button.Texture.FileName);
			Assert.Same(button, Assert.Single(GuiMgr.Controls));

			int changes = 0;
			button.MaterialSchemeChanged += delegate { changes++; };
			// Assigning a scheme raises MaterialSchemeChanged once and takes the texture from the
			// new scheme's file.
			button.MaterialScheme = GuiMgr.CreateMaterialScheme("Other", typeof(Button), "skin/other.png", true);
			Assert.Equal(1, changes);
			Assert.Equal("skin/other.png", button.Texture.FileName);

			// The border texture stays empty until the border has a size; then ".Border" goes in
			// before the extension of the scheme's file, so skin/other.png gives
			// skin/other.Border.png.
			Assert.Equal(string.Empty, ((IBorderElementOwner)button).BorderTextureName);
			button.Border.Size = new BorderSize(2, 2, 2, 2);
			Assert.Equal("skin/other.Border.png", ((IBorderElementOwner)button).BorderTextureName);

#pragma warning disable 618
			// Warning 618 is the obsolete-member warning; an empty scheme name drops the scheme,
			// empties the texture and counts as a second change.
			button.MaterialSchemeName = string.Empty;
#pragma warning restore 618
			Assert.Null(button.MaterialScheme);
			Assert.Equal(string.Empty, button.Texture.FileName);
			Assert.Equal(2, changes);

			// Disposing takes the control back out of GuiMgr.Controls.
			button.Dispose();
			Assert.Empty(GuiMgr.Controls);
		}

		[Fact]
		public void CheckBoxSwitchesToTheCheckedMaterial()
		{
			CheckBox box = new CheckBox("chk", "Chk");
			int changes = 0;
			box.CheckedChanged += delegate { changes++; };

			// Setting the same value twice raises CheckedChanged once, so the counter sees real
			// changes only.
			box.Checked = true;
			box.Checked = true;
			Assert.Equal("Chk.Checked", box.Texture.FileName);
			Assert.Equal(1, changes);

			box.Checked = false;
			Assert.Equal("Chk", box.Texture.FileName);
			Assert.Equal(2, changes);
		}

		[Fact]
		public void LabelReportsItsTextAndFollowsResizesOfItsArea()
		{
			Label label = new Label("lbl", new Size(100, 20));
			int texts = 0, schemes = 0;
			label.TextChanged += delegate { texts++; };
			label.TextSchemeChanged += delegate { schemes++; };
			label.Text.Text = "Hello";
			label.Text.TextScheme = new TextScheme("Txt");
			Assert.Equal(1, texts);
			Assert.Equal(1, schemes);

			// While the text area equals the label's size, a resize carries it along: 100 x 20
			// becomes 120 x 20.
			label.Size = new Size(120, 20);
			Assert.Equal(new Size(120, 20), label.Text.AreaSize);

			// Once set apart, at 50 x 20, the area no longer follows the label, so the resize to
			// 140 x 20 leaves it.
			label.Text.AreaSize = new Size(50, 20);
			label.Size = new Size(140, 20);
			Assert.Equal(new Size(50, 20), label.Text.AreaSize);

			// A replaced text element takes the label as owner and the control's size as its area.
			label.Text = new TextElement();
			label.Text.Text = "Bye";
			Assert.Equal(2, texts);
			Assert.Equal(new Size(140, 20), label.Text.AreaSize);
		}

		[Fact]
		public void MaterialSchemeDefinesTheMaterialsOfItsControlType()
		{
			MaterialScheme button = new MaterialScheme("Btn", typeof(Button), "skin/btn.png", true);
			// A button scheme holds 12 materials, a border one among them but no checked one; a
			// check box scheme holds twice as many, 24.
			Assert.Equal(12, button.Textures.Count);
			Assert.True(button.IsMaterialDefined("Btn.Border"));
			Assert.False(button.IsMaterialDefined("Btn.Checked"));
			Assert.Equal("skin/btn.Focused.MouseEnter.png", button.Textures["Btn.Focused.MouseEnter"]);

			MaterialScheme box = new MaterialScheme("Chk", typeof(CheckBox), "Chk", true);
			Assert.Equal(24, box.Textures.Count);
			Assert.Equal("Chk.Focused.Checked.MouseReleased", box.Textures["Chk.Focused.Checked.MouseReleased"]);

			// Only the first occurrence of the name is replaced by the file.
			MaterialScheme label = new MaterialScheme("A", typeof(Label), "gui/A.png", true);
			Assert.Equal(new[] { "A", "A.Border", "A.Focused", "A.Focused.Border" }, label.Textures.Keys);
			Assert.Equal("gui/A.Focused.png", label.Textures["A.Focused"]);

			int changes = 0;
			label.FileNameChanged += delegate { changes++; };
			// Changing the file rebuilds every texture from the new name, keeping each suffix
			// before the extension: A.Border becomes B.Border.tga.
			label.FileName = "B.tga";
			Assert.Equal("B.Border.tga", label.Textures["A.Border"]);
			Assert.Equal(1, changes);
			// With false as the last argument the scheme holds no textures at all.
			Assert.Empty(new MaterialScheme("E", typeof(Button), "E", false).Textures);
		}

		[Fact]
		public void SizeAndPositionConvertFromAndToText()
		{
			TypeConverter size = TypeDescriptor.GetConverter(typeof(Size));
			Assert.Equal(new Size(640, 480), size.ConvertFromInvariantString("640, 480"));
			Assert.Equal("640, 480", size.ConvertToInvariantString(new Size(640, 480)));
			// Text with three parts gives null rather than throwing; for Position, parts that are
			// not numbers throw FormatException.
			Assert.Null(size.ConvertFromInvariantString("1, 2, 3"));

			TypeConverter position = TypeDescriptor.GetConverter(typeof(Position));
			Assert.Equal(new Position(10, -20), position.ConvertFromInvariantString("10, -20"));
			Assert.Equal("10, -20", position.ConvertToInvariantString(new Position(10, -20)));
			Assert.Null(position.ConvertFromInvariantString("1, 2, 3"));
			Assert.Throws<FormatException>(() => position.ConvertFromInvariantString("a, b"));
		}
	}
}
