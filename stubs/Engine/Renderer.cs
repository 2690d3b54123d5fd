// Stand-in for UnityEngine.Renderer, MeshRenderer and SkinnedMeshRenderer (Unity engine): keeps the
// values set on them (material, bounds, sorting, bones, blend-shape weights); nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		// Copied to a clone by Instantiate, as Unity's shared material; whether it is already this
		// renderer's own instance is not.
		Material materijal;
		[NonSerialized] bool svojMaterijal;

		public bool enabled { get; set; } = true;

		// Unity gives each renderer its own material instance: the first read makes one (a copy of the
		// material the renderer came with, or a new one when it had none), and every later read returns
		// that same instance. A material set here is the renderer's own as it is.
		public Material material {
			get {
				if (!svojMaterijal) {
					materijal = materijal == null ? new Material() : new Material(materijal);
					svojMaterijal = true;
				}
				return materijal;
			}
			set {
				materijal = value;
				svojMaterijal = true;
			}
		}

		public Bounds bounds { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
	}

	public class MeshRenderer : Renderer {
	}

	public class SkinnedMeshRenderer : Renderer {
		readonly Dictionary<int, float> tezine = new Dictionary<int, float>();

		public Transform[] bones { get; set; } = new Transform[0];

		public float GetBlendShapeWeight(int index) {
			float tezina;
			return tezine.TryGetValue(index, out tezina) ? tezina : 0f;
		}

		public void SetBlendShapeWeight(int index, float value) {
			tezine[index] = value;
		}
	}
}
