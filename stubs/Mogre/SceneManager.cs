// Stand-in for the Mogre engine binding: a scene graph that only keeps what is attached to it.
using System.Collections.Generic;

namespace Mogre
{
	public class SceneManager
	{
		private SceneNode rootSceneNode = new SceneNode();

		public SceneNode RootSceneNode
		{
			get { return rootSceneNode; }
		}

		public ManualObject CreateManualObject(string name)
		{
			return new ManualObject();
		}
	}

	public class SceneNode
	{
		private List<MovableObject> attached = new List<MovableObject>();

		public void AttachObject(MovableObject obj)
		{
			attached.Add(obj);
		}

		public ushort NumAttachedObjects()
		{
			return (ushort)attached.Count;
		}

		public MovableObject GetAttachedObject(ushort index)
		{
			return attached[index];
		}
	}

	public class MovableObject
	{
	}
}
