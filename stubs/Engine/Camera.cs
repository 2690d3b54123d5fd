// Stand-in for UnityEngine.Camera (Unity engine): keeps its lens values and maps between screen,
// viewport and world points with a plain orthographic or perspective projection from the camera's
// transform position and rotation, inside the camera's viewport rect of the screen. Nothing is drawn.
using System;

namespace UnityEngine {
	public class Camera : Behaviour {
		// Unity's default near clip plane: rays from the screen start there.
		const float bliskaRavan = 0.3f;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main {
			get {
				foreach (GameObject go in Engine.AllGameObjects) {
					if (!go.activeInHierarchy || go.tag != "MainCamera") {
						continue;
					}
					Camera kamera = go.GetComponent<Camera>();
					if (kamera != null && kamera.enabled) {
						return kamera;
					}
				}
				return null;
			}
		}

		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		// The width over the height of the camera's part of the screen.
		public float aspect {
			get {
				float sirina, visina, x, y;
				PikselniDeo(out x, out y, out sirina, out visina);
				return sirina / visina;
			}
		}

		// The viewport rect cut to the screen, in pixels, as Unity clips it.
		void PikselniDeo(out float x, out float y, out float sirina, out float visina) {
			Rect r = rect;
			float x0 = Math.Clamp(r.x, 0f, 1f), y0 = Math.Clamp(r.y, 0f, 1f);
			float x1 = Math.Clamp(r.x + r.width, 0f, 1f), y1 = Math.Clamp(r.y + r.height, 0f, 1f);
			x = x0 * Screen.width;
			y = y0 * Screen.height;
			sirina = (x1 - x0) * Screen.width;
			visina = (y1 - y0) * Screen.height;
		}

		// Half the view's height at the given distance in front of the camera.
		float PolaVisine(float udaljenost) {
			if (orthographic) {
				return orthographicSize;
			}
			return MathF.Tan(fieldOfView * 0.5f * MathF.PI / 180f) * udaljenost;
		}

		Vector3 IzViewporta(float vx, float vy, float udaljenost) {
			Quaternion rot = transform.rotation;
			Vector3 desno = rot * new Vector3(1f, 0f, 0f);
			Vector3 gore = rot * new Vector3(0f, 1f, 0f);
			Vector3 napred = rot * new Vector3(0f, 0f, 1f);
			float polaVisine = PolaVisine(udaljenost);
			float polaSirine = polaVisine * aspect;
			return transform.position + desno * ((vx * 2f - 1f) * polaSirine) + gore * ((vy * 2f - 1f) * polaVisine) + napred * udaljenost;
		}

		// z of the point is the distance in front of the camera.
		public Vector3 ViewportToWorldPoint(Vector3 position) {
			return IzViewporta(position.x, position.y, position.z);
		}

		// z of the point is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float x, y, sirina, visina;
			PikselniDeo(out x, out y, out sirina, out visina);
			return IzViewporta((position.x - x) / sirina, (position.y - y) / visina, position.z);
		}

		// z of the answer is the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Quaternion rot = transform.rotation;
			Vector3 d = position - transform.position;
			float lx = Vector3.Dot(d, rot * new Vector3(1f, 0f, 0f));
			float ly = Vector3.Dot(d, rot * new Vector3(0f, 1f, 0f));
			float lz = Vector3.Dot(d, rot * new Vector3(0f, 0f, 1f));
			float polaVisine = PolaVisine(lz);
			float polaSirine = polaVisine * aspect;
			float x, y, sirina, visina;
			PikselniDeo(out x, out y, out sirina, out visina);
			float vx = lx / polaSirine * 0.5f + 0.5f;
			float vy = ly / polaVisine * 0.5f + 0.5f;
			return new Vector3(x + vx * sirina, y + vy * visina, lz);
		}

		// The ray through the screen point (its z is not used) from the near clip plane: along the
		// camera's forward when orthographic, away from the camera's position when perspective.
		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 pocetak = ScreenToWorldPoint(new Vector3(position.x, position.y, bliskaRavan));
			Vector3 smer = orthographic ? transform.rotation * new Vector3(0f, 0f, 1f) : pocetak - transform.position;
			return new Ray(pocetak, smer);
		}
	}
}
