// Stand-in for UnityEngine.Object (Unity engine): names, Instantiate, Destroy and DontDestroyOnLoad, with
// Unity's null rules (a destroyed object equals null and is false as a bool).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		string ime = "";
		internal bool unisten;

		public virtual string name {
			get { return ime; }
			set { ime = value; }
		}

		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null) && !o.unisten;
		}

		public static bool operator ==(Object a, Object b) {
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object o) {
			return o is Object obj ? this == obj : (o == null && !this);
		}

		public override int GetHashCode() {
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}

		public static void Destroy(Object o) {
			Destroy(o, 0f);
		}

		public static void Destroy(Object o, float t) {
			if (!o) return;
			Engine.ZakaziUnistenje(o, t);
		}

		// Only a root object is kept (with all under it); for a child Unity warns and keeps nothing.
		public static void DontDestroyOnLoad(Object o) {
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (!go) return;
			if (go.transform.parent != null) {
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
				return;
			}
			go.trajan = true;
		}

		public static Object Instantiate(Object original) {
			// A null original ends in a NullReferenceException at MemberwiseClone below; Unity
			// throws an ArgumentException that names the null object instead.
			if (original is GameObject go) return Kloniraj(go);
			if (original is Component c) {
				GameObject kopija = Kloniraj(c.gameObject);
				int i = c.gameObject.komponente.IndexOf(c);
				return kopija.komponente[i];
			}
			// A shallow copy: lists, arrays and nested objects are shared with the original,
			// whereas Unity gives the clone its own copy of the serialized data.
			Object klon = (Object)original.MemberwiseClone();
			klon.name = original.name + "(Clone)";
			return klon;
		}

		public static T Instantiate<T>(T original) where T : Object {
			return (T)Instantiate((Object)original);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			T klon = Instantiate(original);
			Transform t = klon is GameObject g ? g.transform : (klon as Component)?.transform;
			if (t != null) {
				t.position = position;
				t.rotation = rotation;
			}
			return klon;
		}

		// Copies a hierarchy: new objects and components, serialized field values copied, references into
		// the copied hierarchy pointed at the copies; then Awake/OnEnable as for a new object.
		static GameObject Kloniraj(GameObject original) {
			var mapa = new Dictionary<Object, Object>();
			GameObject koren = KopirajStablo(original, null, mapa, true);
			koren.name = original.name + "(Clone)";
			foreach (var par in mapa) {
				if (par.Key is Component izvor && !(izvor is Transform)) {
					KopirajPolja(izvor, (Component)par.Value, mapa);
				}
			}
			koren.PostaviAktivnost(original.activeSelf, true);
			return koren;
		}

		static GameObject KopirajStablo(GameObject izvor, Transform roditelj, Dictionary<Object, Object> mapa, bool koren) {
			GameObject kopija = new GameObject(izvor.name, false);
			kopija.aktivanSam = !koren && izvor.activeSelf;
			kopija.tag = izvor.tag;
			kopija.layer = izvor.layer;
			mapa[izvor] = kopija;
			if (izvor.transform is RectTransform rt) {
				kopija.ZameniTransform(new RectTransform { sizeDelta = rt.sizeDelta });
			}
			mapa[izvor.transform] = kopija.transform;
			Transform t = kopija.transform;
			t.localPosition = izvor.transform.localPosition;
			t.localRotation = izvor.transform.localRotation;
			t.localScale = izvor.transform.localScale;
			if (roditelj != null) t.PostaviRoditelja(roditelj);
			foreach (Component c in izvor.komponente) {
				if (c is Transform) continue;
				Component nova = (Component)Activator.CreateInstance(c.GetType(), true);
				nova.go = kopija;
				kopija.komponente.Add(nova);
				mapa[c] = nova;
				if (c is Behaviour b) ((Behaviour)nova).PostaviEnabledTiho(b.enabled);
			}
			foreach (Transform dete in izvor.transform.deca.ToArray()) {
				KopirajStablo(dete.gameObject, t, mapa, false);
			}
			return kopija;
		}

		static void KopirajPolja(Component izvor, Component cilj, Dictionary<Object, Object> mapa) {
			for (Type tip = izvor.GetType(); tip != null && tip != typeof(Component) && tip != typeof(Object); tip = tip.BaseType) {
				foreach (FieldInfo f in tip.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					if (tip.Assembly == typeof(Object).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField), true)) {
						f.SetValue(cilj, Preslikaj(f.GetValue(izvor), mapa));
					}
				}
			}
		}

		static object Preslikaj(object vrednost, Dictionary<Object, Object> mapa) {
			if (vrednost is Object o) return mapa.TryGetValue(o, out Object kopija) ? kopija : o;
			if (vrednost is Array niz && !niz.GetType().GetElementType().IsValueType) {
				Array novi = (Array)niz.Clone();
				for (int i = 0; i < novi.Length; i++) novi.SetValue(Preslikaj(novi.GetValue(i), mapa), i);
				return novi;
			}
			if (vrednost is IList lista && vrednost.GetType().IsGenericType && vrednost.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
				IList nova = (IList)Activator.CreateInstance(vrednost.GetType());
				foreach (object x in lista) nova.Add(Preslikaj(x, mapa));
				return nova;
			}
			// A nested [Serializable] object, or any other reference that is not a Unity object,
			// array or List, is shared with the original; Unity's clone gets its own copy of such
			// serialized data.
			return vrednost;
		}
	}
}
