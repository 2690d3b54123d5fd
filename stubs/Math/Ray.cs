// Stand-in for UnityEngine.Ray (Unity engine): an origin and a unit direction.
namespace UnityEngine {
	public struct Ray {
		Vector3 smer;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; smer = direction.normalized; }

		public Vector3 origin { get; set; }
		public Vector3 direction { get { return smer; } set { smer = value.normalized; } }

		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}
}
