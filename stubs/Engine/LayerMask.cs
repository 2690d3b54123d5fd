// Stand-in for UnityEngine.LayerMask (Unity engine): the layer numbers of Unity's built-in layers and
// of the game's own layer "HudKamera" (its first user layer, 8).
using System.Collections.Generic;

namespace UnityEngine {
	public struct LayerMask {
		static readonly Dictionary<string, int> slojevi = new Dictionary<string, int> {
			{ "Default", 0 },
			{ "TransparentFX", 1 },
			{ "Ignore Raycast", 2 },
			{ "Water", 4 },
			{ "UI", 5 },
			{ "HudKamera", 8 }
		};

		// -1 for a name that is no layer, as in Unity.
		public static int NameToLayer(string layerName) {
			int sloj;
			return slojevi.TryGetValue(layerName, out sloj) ? sloj : -1;
		}
	}
}
