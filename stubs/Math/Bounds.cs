// Stand-in for UnityEngine.Bounds (Unity engine): an axis-aligned box by centre and size.
using System;

namespace UnityEngine {
	public struct Bounds {
		public Vector3 center;
		public Vector3 extents;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

		public Vector3 size { get { return extents * 2f; } set { extents = value * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		public void Encapsulate(Vector3 point) {
			Vector3 mn = min, mx = max;
			Vector3 novMin = new Vector3(Math.Min(mn.x, point.x), Math.Min(mn.y, point.y), Math.Min(mn.z, point.z));
			Vector3 novMax = new Vector3(Math.Max(mx.x, point.x), Math.Max(mx.y, point.y), Math.Max(mx.z, point.z));
			center = (novMin + novMax) * 0.5f;
			extents = (novMax - novMin) * 0.5f;
		}

		// Slab test; distance is where the ray enters the box (negative when it starts inside).
		public bool IntersectRay(Ray ray, out float distance) {
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z };
			float[] hi = { max.x, max.y, max.z };
			distance = 0f;
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0f) {
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				tMin = Math.Max(tMin, Math.Min(t1, t2));
				tMax = Math.Min(tMax, Math.Max(t1, t2));
			}
			if (tMin > tMax || tMax < 0f) return false;
			distance = tMin;
			return true;
		}
	}
}
