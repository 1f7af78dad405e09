// Stand-in for Unity's UnityEngine.Resources: assets registered by the host with Engine.Register(path, asset).
namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path) { return Engine.LoadAsset(path); }
		public static T Load<T>(string path) where T : Object { return Engine.LoadAsset(path) as T; }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
