/*
 * Drives the GUI by hand instead of a game loop: Main makes the window, hands it to GuiMgr, loads
 * a layout and prints each control's key presses. It then runs fixed input steps, each followed by
 * a GUI update and a printout. Initialise must come before Update, which draws into the manual
 * object Initialise creates.
 */
using System;
using System.IO;
using Miyagi.Controls;
using Miyagi.Core;
using Mogre;
using MOIS;

namespace Example
{
	/// <summary>
	/// Does a game's part: makes a window, loads a layout, hands on a few mouse and key events
	/// and updates the GUI after each, printing what it then draws.
	/// </summary>
	internal static class Program
	{
		private static ManualObject drawn;

		private static void Main(string[] args)
		{
			Root root = new Root();
			root.CreateRenderWindow("Example", 800, 600, false);
			SceneManager sceneManager = root.CreateSceneManager(SceneType.ST_GENERIC);
			GuiMgr.Initialise(root, sceneManager);
			// Index 0 picks up the manual object Initialise just attached to this fresh scene
			// manager's root node.
			drawn = (ManualObject)sceneManager.RootSceneNode.GetAttachedObject(0);

			GuiMgr.LoadLayout(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "layout.xml"));
			foreach (BaseControl control in GuiMgr.Controls)
				control.KeyDown += delegate(object sender, Miyagi.Controls.Events.KeyboardEventArgs e)
				{
					Console.WriteLine("  {0} got key {1}", ((BaseControl)sender).Name, e.KeyCode);
				};

			Step("layout loaded", delegate { });
			Step("mouse moved to (50, 50)", delegate { GuiMgr.InjectMouseMoved(50, 50); });
			Step("left button pressed", delegate { GuiMgr.InjectMousePressed(MouseButtonID.MB_Left); });
			Step("left button released", delegate { GuiMgr.InjectMouseReleased(MouseButtonID.MB_Left); });
			Step("mouse moved to (15, 85)", delegate { GuiMgr.InjectMouseMoved(15, 85); });
			// Pressing at (15, 85) gives the focus to the topmost control there, so the key press
			// below reaches its KeyDown handler.
			Step("left button pressed", delegate { GuiMgr.InjectMousePressed(MouseButtonID.MB_Left); });
			Step("key A pressed", delegate { GuiMgr.InjectKeyPressed(new MOIS.KeyEvent(KeyCode.KC_A)); });
			Step("mouse moved to (400, 300)", delegate { GuiMgr.InjectMouseMoved(400, 300); });
			Step("left button pressed", delegate { GuiMgr.InjectMousePressed(MouseButtonID.MB_Left); });
		}

		private static void Step(string name, Action action)
		{
			Console.WriteLine(name);
			action();
			// Runs after the input, so the printout shows what that input changed.
			GuiMgr.Update();
			foreach (BaseControl control in GuiMgr.Controls)
			{
				BaseTexturedControl textured = control as BaseTexturedControl;
				CheckBox box = control as CheckBox;
				Console.WriteLine("  {0}: texture {1}{2}", control.Name,
					textured != null ? textured.Texture.FileName : "(none)",
					box != null ? ", checked " + box.Checked : string.Empty);
			}
			// Draw makes one section per sprite it draws, so this counts the sprites drawn.
			Console.WriteLine("  sections drawn: {0}", drawn.Sections.Count);
		}
	}
}
