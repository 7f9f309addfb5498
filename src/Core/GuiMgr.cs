using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Xml;
using Miyagi.Controls;
using Miyagi.Controls.Elements;
using Miyagi.Internals;
using Miyagi.Rendering;
using Miyagi.Serialization;
using Mogre;
using MOIS;

namespace Miyagi.Core
{
	/// <summary>
	/// Holds every control and material scheme of the game.
	/// </summary>
	public static class GuiMgr
	{
		#region Fields

		private static Collection<BaseControl> controls = new Collection<BaseControl>();
		private static ManualObject manualObject;
		private static MaterialSchemeCollection materialSchemeList = new MaterialSchemeCollection();
		private static BaseControl mouseOverControl;
		private static Position mousePosition;
		private static RenderTarget renderTarget;
		private static XmlSerializer xmlSerializer = new XmlSerializer();

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets every control not yet disposed, in the order they were made; later ones are on top.
		/// </summary>
		public static Collection<BaseControl> Controls
		{
			get { return controls; }
		}

		/// <summary>
		/// Gets the material schemes.
		/// </summary>
		public static MaterialSchemeCollection MaterialSchemeList
		{
			get { return materialSchemeList; }
		}

		/// <summary>
		/// Gets the last control whose rectangle holds the mouse, or null.
		/// </summary>
		private static BaseControl ControlUnderMouse
		{
			get
			{
				BaseControl found = null;
				foreach (BaseControl control in controls)
				{
					Position position = control.DerivedPosition;
					if (mousePosition.X >= position.X && mousePosition.X < position.X + control.Size.Width &&
						mousePosition.Y >= position.Y && mousePosition.Y < position.Y + control.Size.Height)
						found = control;
				}
				return found;
			}
		}

		internal static XmlSerializer XmlSerializer
		{
			get { return xmlSerializer; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Creates a material scheme and adds it to <see cref="MaterialSchemeList"/>.
		/// </summary>
		/// <param name="name">The name of the scheme.</param>
		/// <param name="controlType">The type of control whose materials are defined.</param>
		/// <param name="fileName">The texture file the material names are mapped onto.</param>
		/// <param name="createTextures">Whether to define the materials the control asks for.</param>
		/// <returns>The new scheme.</returns>
		public static MaterialScheme CreateMaterialScheme(string name, Type controlType, string fileName, bool createTextures)
		{
			MaterialScheme scheme = new MaterialScheme(name, controlType, fileName, createTextures);
			materialSchemeList.Add(scheme);
			return scheme;
		}

		/// <summary>
		/// Prepares drawing: the controls are drawn into one manual object in screen space of the
		/// primary render target.
		/// </summary>
		public static void Initialise(Root root, SceneManager sceneManager)
		{
			renderTarget = root.GetPrimaryRenderTarget();
			manualObject = sceneManager.CreateManualObject("GuiMgr");
			manualObject.UseIdentityProjection = true;
			manualObject.UseIdentityView = true;
			sceneManager.RootSceneNode.AttachObject(manualObject);
		}

		/// <summary>
		/// Loads the controls of a layout file: each child element of the document element is a
		/// control whose element name is its class, with its properties as child elements.
		/// </summary>
		public static void LoadLayout(string fileName)
		{
			XmlDocument document = new XmlDocument();
			document.Load(fileName);
			foreach (XmlNode node in document.DocumentElement.ChildNodes)
			{
				if (node.NodeType != XmlNodeType.Element) continue;
				Type type = typeof(BaseControl).Assembly.GetType(typeof(BaseControl).Namespace + "." + node.Name, true);
				Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { node }, null);
			}
		}

		/// <summary>
		/// Updates every control and draws them, later ones on top. Call once a frame.
		/// </summary>
		public static void Update()
		{
			foreach (BaseControl control in controls)
			{
				control.Update();
				control.UpdateType = UpdateTypes.None;
			}

			manualObject.Clear();
			foreach (BaseControl control in controls)
			{
				// Each class appends its background elements after its base's foreground ones.
				Collection<BaseElement> elements = control.Elements;
				for (int i = elements.Count - 1; i >= 0; i--)
				{
					Sprite sprite = elements[i].Sprites;
					if (sprite != null && !string.IsNullOrEmpty(sprite.TextureName))
						Draw(sprite);
				}
			}
		}

		/// <summary>
		/// Hands a key press to the control that has the focus.
		/// </summary>
		public static void InjectKeyPressed(MOIS.KeyEvent e)
		{
			foreach (BaseControl control in controls)
			{
				if (control.Focused)
				{
					control.OnKeyPressed(e.ToKeyEvent());
					return;
				}
			}
		}

		/// <summary>
		/// Moves the mouse: the topmost control under it gets OnMouseEnter, the one it leaves
		/// OnMouseLeave.
		/// </summary>
		public static void InjectMouseMoved(int x, int y)
		{
			mousePosition = new Position(x, y);
			BaseControl control = ControlUnderMouse;
			if (control == mouseOverControl) return;
			if (mouseOverControl != null) mouseOverControl.OnMouseLeave();
			mouseOverControl = control;
			if (control != null) control.OnMouseEnter();
		}

		/// <summary>
		/// Presses a mouse button: the control under the mouse takes the focus and is pressed.
		/// </summary>
		public static void InjectMousePressed(MouseButtonID id)
		{
			BaseControl pressed = ControlUnderMouse;
			foreach (BaseControl control in controls)
			{
				if (control != pressed) control.Focused = false;
			}

			if (pressed != null)
			{
				pressed.Focused = true;
				pressed.OnMousePressed(id.ToMouseButton());
			}
		}

		/// <summary>
		/// Releases a mouse button over the control under the mouse.
		/// </summary>
		public static void InjectMouseReleased(MouseButtonID id)
		{
			BaseControl released = ControlUnderMouse;
			if (released != null) released.OnMouseReleased(id.ToMouseButton());
		}

		private static void Draw(Sprite sprite)
		{
			manualObject.Begin(sprite.TextureName, RenderOperation.OperationTypes.OT_TRIANGLE_LIST);
			for (int i = 0; i < sprite.QuadCount; i++)
			{
				Quad quad = sprite.GetQuad(i);
				DrawVertex(quad.Left, quad.Top, quad.U1, quad.V1, sprite.Colour);
				DrawVertex(quad.Left, quad.Bottom, quad.U1, quad.V2, sprite.Colour);
				DrawVertex(quad.Right, quad.Top, quad.U2, quad.V1, sprite.Colour);
				DrawVertex(quad.Right, quad.Top, quad.U2, quad.V1, sprite.Colour);
				DrawVertex(quad.Left, quad.Bottom, quad.U1, quad.V2, sprite.Colour);
				DrawVertex(quad.Right, quad.Bottom, quad.U2, quad.V2, sprite.Colour);
			}
			manualObject.End();
		}

		/// <summary>
		/// Draws a vertex given in pixels, in the -1 to 1 space of the render target.
		/// </summary>
		private static void DrawVertex(float x, float y, float u, float v, ColourValue colour)
		{
			manualObject.Position(2 * x / renderTarget.Width - 1, 1 - 2 * y / renderTarget.Height, 0);
			manualObject.TextureCoord(u, v);
			manualObject.Colour(colour);
		}

		#endregion Methods
	}
}
