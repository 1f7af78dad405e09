// Stand-in for Unity's UnityEngine.LayerMask: fixed layer names (the project's layers by number).
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly Dictionary<string, int> s_layers = new Dictionary<string, int>
		{
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
			{ "GroundCheker", 10 },
		};

		public int value;

		/// <summary>
		/// Unity reads the project's layer settings; any name not in this table gives -1 here.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			int l;
			return layerName != null && s_layers.TryGetValue(layerName, out l) ? l : -1;
		}

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }
	}
}
