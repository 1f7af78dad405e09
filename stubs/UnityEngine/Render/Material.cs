// Stand-in for Unity's UnityEngine.Material: keeps the texture offsets set on it, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }

		public Vector2 GetTextureOffset(string name)
		{
			Vector2 v;
			return offsets.TryGetValue(name, out v) ? v : new Vector2(0f, 0f);
		}
	}
}
