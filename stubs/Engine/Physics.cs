// Stand-in for UnityEngine.Physics, RaycastHit, Rigidbody and ForceMode (Unity engine): a ray hits the
// nearest enabled collider on an active object (not on the Ignore Raycast layer) whose world box it
// meets from outside; a rigidbody keeps its velocity, which AddForce changes. Nothing moves by
// itself: no gravity or collisions are simulated.
using System.Collections.Generic;

namespace UnityEngine {
	public enum ForceMode {
		Impulse = 1
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Vector3 point { get; set; }

		public Transform transform {
			get { return collider != null ? collider.transform : null; }
		}
	}

	public static class Physics {
		const int slojBezZraka = 2;
		static readonly Vector3 pocetnaGravitacija = new Vector3(0f, -9.81f, 0f);

		static Physics() {
			Engine.OnReset(() => gravity = pocetnaGravitacija);
		}

		public static Vector3 gravity { get; set; } = pocetnaGravitacija;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			return Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity);
		}

		// A ray that starts inside a collider's box does not hit it, as in Unity.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			bool pogodio = false;
			float najbliza = maxDistance;
			foreach (Collider kolajder in SviKolajderi()) {
				float t;
				if (kolajder.SvetskaKutija().IntersectRay(ray, out t) && t >= 0f && t <= najbliza) {
					pogodio = true;
					najbliza = t;
					hitInfo.collider = kolajder;
					hitInfo.point = ray.GetPoint(t);
				}
			}
			return pogodio;
		}

		// Every collider of every object, as an object may have more than one.
		static IEnumerable<Collider> SviKolajderi() {
			foreach (GameObject go in Engine.AllGameObjects) {
				if (!go.activeInHierarchy || go.layer == slojBezZraka) {
					continue;
				}
				foreach (Component c in go.komponente.ToArray()) {
					Collider kolajder = c as Collider;
					if (kolajder != null && kolajder.enabled) {
						yield return kolajder;
					}
				}
			}
		}
	}

	public class Rigidbody : Component {
		const float masa = 1f;

		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }

		// An impulse changes the velocity by force / mass at once; a kinematic body takes no force.
		public void AddForce(Vector3 force, ForceMode mode) {
			if (!isKinematic) {
				velocity = velocity + force * (1f / masa);
			}
		}
	}
}
