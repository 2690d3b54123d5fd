// Stand-in for UnityEngine.Transform and RectTransform (Unity engine): the hierarchy and the local and
// world position, rotation and scale composed through the parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component, IEnumerable {

		internal readonly List<Transform> deca = new List<Transform>();
		Transform roditelj;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return roditelj; }
			set { SetParent(value); }
		}

		public Transform root {
			get { return roditelj == null ? this : roditelj.root; }
		}

		public int childCount {
			get { return deca.Count; }
		}

		public Transform GetChild(int index) {
			return deca[index];
		}

		public IEnumerator GetEnumerator() {
			return deca.ToArray().GetEnumerator();
		}

		public Transform Find(string n) {
			Transform tekuci = this;
			foreach (string deo in n.Split('/')) {
				Transform nadjen = null;
				foreach (Transform dete in tekuci.deca) {
					if (dete.name == deo) {
						nadjen = dete;
						break;
					}
				}
				if (nadjen == null) return null;
				tekuci = nadjen;
			}
			return tekuci;
		}

		public Transform FindChild(string n) {
			return Find(n);
		}

		public void SetParent(Transform p) {
			Vector3 poz = position;
			Quaternion rot = rotation;
			Vector3 skala = lossyScale;
			PostaviRoditelja(p);
			position = poz;
			rotation = rot;
			Vector3 ps = p == null ? Vector3.one : p.lossyScale;
			localScale = new Vector3(Podeli(skala.x, ps.x), Podeli(skala.y, ps.y), Podeli(skala.z, ps.z));
		}

		internal void PostaviRoditelja(Transform p) {
			bool bio = go.activeInHierarchy;
			if (roditelj != null) roditelj.deca.Remove(this);
			roditelj = p;
			if (p != null) p.deca.Add(this);
			bool sada = go.activeInHierarchy;
			if (bio != sada) GameObject.PromenaAktivnosti(go, sada);
		}

		static float Podeli(float a, float b) {
			return b == 0f ? a : a / b;
		}

		public Vector3 lossyScale {
			get {
				Vector3 ps = roditelj == null ? Vector3.one : roditelj.lossyScale;
				return new Vector3(localScale.x * ps.x, localScale.y * ps.y, localScale.z * ps.z);
			}
		}

		public Vector3 position {
			get { return roditelj == null ? localPosition : roditelj.TransformPoint(localPosition); }
			set { localPosition = roditelj == null ? value : roditelj.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return roditelj == null ? localRotation : roditelj.rotation * localRotation; }
			set { localRotation = roditelj == null ? value : Quaternion.Inverse(roditelj.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// Read-only here; Unity's forward can also be set, which turns the object so that its z
		/// axis points along the given direction.
		/// </summary>
		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 lokalno = localPosition + localRotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			return roditelj == null ? lokalno : roditelj.TransformPoint(lokalno);
		}

		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 u = roditelj == null ? p : roditelj.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRotation) * (u - localPosition);
			return new Vector3(Podeli(v.x, localScale.x), Podeli(v.y, localScale.y), Podeli(v.z, localScale.z));
		}

		public void Translate(float x, float y, float z) {
			position = position + rotation * new Vector3(x, y, z);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void LookAt(Vector3 worldPosition) {
			Vector3 smer = worldPosition - position;
			if (smer != Vector3.zero) rotation = Quaternion.LookRotation(smer, Vector3.up);
		}
	}

	public class RectTransform : Transform {

		/// <summary>
		/// A plain stored value here: nothing lays out the rect from it or from anchors, unlike
		/// Unity, where sizeDelta sizes the rect against its anchors.
		/// </summary>
		public Vector2 sizeDelta;
	}
}
