// Stand-in for UnityEngine.SceneManagement: a scene loaded by name is a GameObject carrying the game's component of that name,
// its serialized fields filled with blank placeholders and its view (Data/Prefabs/<Scene>.txt) applied; scenes themselves are not written.
using System;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }
	public enum UnloadSceneOptions { None, UnloadAllEmbeddedSceneObjects }

	public struct LoadSceneParameters
	{
		public LoadSceneMode loadSceneMode;
		public LoadSceneParameters(LoadSceneMode mode) { loadSceneMode = mode; }
	}

	public struct Scene
	{
		readonly int m_Handle;
		internal Scene(int handle) { m_Handle = handle; }
		public int handle { get { return m_Handle; } }
		public string name { get { return World.Scenes.TryGetValue(m_Handle, out string n) ? n : m_Handle == World.DontDestroyScene ? "DontDestroyOnLoad" : null; } }
		public string path { get { return "Assets/Scenes/" + name + ".unity"; } }
		public bool isLoaded { get { return World.Scenes.ContainsKey(m_Handle) || m_Handle == World.DontDestroyScene; } }
		public int buildIndex { get { return -1; } }
		public bool IsValid() { return isLoaded; }
		public int rootCount { get { return GetRootGameObjects().Length; } }
		public GameObject[] GetRootGameObjects()
		{
			int h = m_Handle;
			return World.GameObjects.Where(g => g.m_Scene == h && !g.m_IsAsset && g.transform.parent == null).ToArray();
		}
		public static bool operator ==(Scene a, Scene b) { return a.m_Handle == b.m_Handle; }
		public static bool operator !=(Scene a, Scene b) { return a.m_Handle != b.m_Handle; }
		public override bool Equals(object other) { return other is Scene s && s == this; }
		public override int GetHashCode() { return m_Handle; }
	}

	public static class SceneManager
	{
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static event UnityAction<Scene> sceneUnloaded;
		public static event UnityAction<Scene, Scene> activeSceneChanged;

		public static int sceneCount { get { return World.Scenes.Count; } }
		public static Scene GetActiveScene() { return new Scene(World.ActiveScene); }
		public static Scene GetSceneAt(int index) { return new Scene(World.Scenes.Keys.ElementAt(index)); }
		public static Scene GetSceneByName(string name) { return new Scene(World.Scenes.Where(s => s.Value == name).Select(s => (int?)s.Key).FirstOrDefault() ?? -2); }
		public static bool SetActiveScene(Scene scene)
		{
			if (!scene.isLoaded) return false;
			Scene old = GetActiveScene();
			World.ActiveScene = scene.handle;
			activeSceneChanged?.Invoke(old, scene);
			return true;
		}
		public static void MoveGameObjectToScene(GameObject go, Scene scene) { go.MoveToScene(scene.handle); }

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(int sceneBuildIndex) { throw new ArgumentException("Scenes load by name here: " + sceneBuildIndex); }
		// As in Unity, a load completes at the start of the next frame (the first scene, before any frame, loads at once).
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			if (Loop.Started) new AsyncOperation(() => { Load(sceneName, mode); return true; });
			else Load(sceneName, mode);
		}

		static void Load(string sceneName, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
				foreach (int h in World.Scenes.Keys.ToArray()) Unload(h);
			int handle = World.NextScene++;
			World.Scenes[handle] = sceneName;
			if (mode == LoadSceneMode.Single || World.Scenes.Count == 1) World.ActiveScene = handle;
			// its root component, filled and shaped by its view, wakes once the scene is made
			var root = new GameObject(sceneName) { m_Scene = handle, m_ActiveSelf = false };
			Placeholders.Root(root, sceneName);
			root.SetActive(true);
			sceneLoaded?.Invoke(new Scene(handle), mode);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation op = null;
			op = new AsyncOperation(() =>
			{
				if (!op.allowSceneActivation) return false;
				Load(sceneName, mode);
				return true;
			});
			return op;
		}

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneParameters parameters) { return LoadSceneAsync(sceneName, parameters.loadSceneMode); }

		public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }
		public static AsyncOperation UnloadSceneAsync(Scene scene)
		{
			if (!scene.isLoaded) return null;
			Unload(scene.handle);
			return new AsyncOperation(() => true);
		}

		static void Unload(int handle)
		{
			foreach (GameObject g in new Scene(handle).GetRootGameObjects()) g.DestroyNow();
			World.Scenes.Remove(handle);
			if (World.ActiveScene == handle) World.ActiveScene = World.Scenes.Keys.FirstOrDefault();
			sceneUnloaded?.Invoke(new Scene(handle));
		}
	}
}
