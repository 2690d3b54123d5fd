// Stand-in for UnityEngine.Collider, BoxCollider and CapsuleCollider (Unity engine): each keeps its
// shape values and gives Physics its box in the world, the box around its local shape as the
// transform places, turns and scales it. No contacts or triggers are simulated.
namespace UnityEngine {
	public class Collider : Component {
		public bool enabled { get; set; } = true;

		// The shape's box in the object's own space; a plain collider takes a unit box.
		internal virtual void LokalnaKutija(out Vector3 centar, out Vector3 polovine) {
			centar = new Vector3(0f, 0f, 0f);
			polovine = new Vector3(0.5f, 0.5f, 0.5f);
		}

		// The smallest world box holding the eight corners of the local box.
		internal Bounds SvetskaKutija() {
			Vector3 centar, polovine;
			LokalnaKutija(out centar, out polovine);
			Bounds kutija = new Bounds(transform.TransformPoint(centar - polovine), Vector3.zero);
			for (int i = 1; i < 8; i++) {
				kutija.Encapsulate(transform.TransformPoint(new Vector3(
					centar.x + ((i & 1) == 0 ? -polovine.x : polovine.x),
					centar.y + ((i & 2) == 0 ? -polovine.y : polovine.y),
					centar.z + ((i & 4) == 0 ? -polovine.z : polovine.z))));
			}
			return kutija;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center { get; set; } = new Vector3(0f, 0f, 0f);
		public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

		internal override void LokalnaKutija(out Vector3 centar, out Vector3 polovine) {
			centar = center;
			polovine = size * 0.5f;
		}
	}

	// Upright along the object's y axis, as Unity's default capsule.
	public class CapsuleCollider : Collider {
		public Vector3 center { get; set; } = new Vector3(0f, 0f, 0f);
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;

		internal override void LokalnaKutija(out Vector3 centar, out Vector3 polovine) {
			centar = center;
			polovine = new Vector3(radius, System.MathF.Max(height * 0.5f, radius), radius);
		}
	}
}
