// Stand-in for the Mogre engine binding: a root that makes windows and scene managers in memory.
namespace Mogre
{
	public enum SceneType
	{
		ST_GENERIC
	}

	/// <summary>
	/// The engine's root object.
	/// </summary>
	public class Root
	{
		private RenderSystem renderSystem = new RenderSystem();

		public RenderSystem RenderSystem
		{
			get { return renderSystem; }
		}

		/// <summary>
		/// Makes a window of the given size; the first window made is the primary one.
		/// </summary>
		public RenderWindow CreateRenderWindow(string name, uint width, uint height, bool fullScreen)
		{
			RenderWindow window = new RenderWindow(renderSystem.Targets.Count == 0, width, height);
			renderSystem.Targets.Add(window);
			return window;
		}

		public SceneManager CreateSceneManager(SceneType typeMask)
		{
			return new SceneManager();
		}
	}
}
