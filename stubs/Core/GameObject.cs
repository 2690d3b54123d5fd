// Stand-in for UnityEngine.GameObject (Unity engine): components, activation with OnEnable/OnDisable,
// Find by name or path, tags, and SendMessage by method name through reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public sealed class GameObject : Object {

		internal readonly List<Component> komponente = new List<Component>();
		internal bool aktivanSam = true;
		internal bool trajan;
		Transform t;

		/// <summary>
		/// Any string is accepted as a tag; Unity throws when a tag that is not defined in the
		/// project is set.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// No range check: Unity accepts only layers 0 to 31 and logs an error for any other value.
		/// </summary>
		public int layer;

		public GameObject(string name) : this(name, true) {
		}

		internal GameObject(string name, bool aktivan) {
			this.name = name;
			aktivanSam = aktivan;
			t = new Transform();
			t.go = this;
			komponente.Add(t);
			Engine.Registruj(this);
		}

		public Transform transform {
			get { return t; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return aktivanSam; }
		}

		public bool activeInHierarchy {
			get { return !unisten && aktivanSam && (t.parent == null || t.parent.gameObject.activeInHierarchy); }
		}

		internal void ZameniTransform(Transform novi) {
			novi.go = this;
			komponente[komponente.IndexOf(t)] = novi;
			t = novi;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type tip) {
			if (tip == typeof(RectTransform)) {
				RectTransform rt = new RectTransform();
				rt.localPosition = t.localPosition;
				rt.localRotation = t.localRotation;
				rt.localScale = t.localScale;
				Transform roditelj = t.parent;
				foreach (Transform dete in t.deca.ToArray()) dete.PostaviRoditelja(rt);
				if (roditelj != null) {
					t.PostaviRoditelja(null);
				}
				ZameniTransform(rt);
				if (roditelj != null) rt.PostaviRoditelja(roditelj);
				return rt;
			}
			// Any RequireComponent attribute on the type is ignored, so required components are
			// not added as Unity adds them.
			Component c = (Component)Activator.CreateInstance(tip, true);
			c.go = this;
			PodrazumevanaPolja.Postavi(c);
			komponente.Add(c);
			if (activeInHierarchy && c is MonoBehaviour mb) {
				mb.Probudi();
				if (mb.enabled) mb.PozoviPoruku("OnEnable");
			}
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in komponente) {
				if (c is T rezultat && c) return rezultat;
			}
			return default(T);
		}

		public void SetActive(bool value) {
			PostaviAktivnost(value, false);
		}

		internal void PostaviAktivnost(bool vrednost, bool novoStablo) {
			bool bio = !novoStablo && activeInHierarchy;
			aktivanSam = vrednost;
			bool sada = activeInHierarchy;
			if (bio == sada) return;
			PromenaAktivnosti(this, sada);
		}

		internal static void PromenaAktivnosti(GameObject go, bool sada) {
			if (sada) Aktiviraj(go);
			else Deaktiviraj(go);
		}

		static void Aktiviraj(GameObject go) {
			if (!go.aktivanSam || go.unisten) return;
			foreach (Component c in go.komponente.ToArray()) {
				if (c is MonoBehaviour mb && mb) {
					mb.Probudi();
					if (mb.enabled && go.activeInHierarchy && mb) mb.PozoviPoruku("OnEnable");
				}
			}
			foreach (Transform dete in go.t.deca.ToArray()) Aktiviraj(dete.gameObject);
		}

		static void Deaktiviraj(GameObject go) {
			foreach (Component c in go.komponente.ToArray()) {
				if (c is MonoBehaviour mb && mb) {
					Engine.ZaustaviKorutine(mb, null);
					if (mb.enabled && mb.probudjen) mb.PozoviPoruku("OnDisable");
				}
			}
			foreach (Transform dete in go.t.deca.ToArray()) {
				if (dete.gameObject.aktivanSam) Deaktiviraj(dete.gameObject);
			}
		}

		public static GameObject Find(string name) {
			if (name.Contains("/")) {
				string[] delovi = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject go in Engine.AllGameObjects) {
					if (go.t.parent == null && go.name == delovi[0] && go.activeInHierarchy) {
						Transform nadjen = go.t.Find(delovi[1]);
						if (nadjen != null && nadjen.gameObject.activeInHierarchy) return nadjen.gameObject;
					}
				}
				return null;
			}
			foreach (GameObject go in Engine.AllGameObjects) {
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> nadjeni = new List<GameObject>();
			foreach (GameObject go in Engine.AllGameObjects) {
				if (go.tag == tag && go.activeInHierarchy) nadjeni.Add(go);
			}
			return nadjeni.ToArray();
		}

		public void SendMessage(string methodName) {
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value) {
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		// As Unity: every MonoBehaviour on an active object whose method of that name takes no parameter
		// or the one sent; a method without a parameter is called even when a value is sent.
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool primio = false;
			if (activeInHierarchy) {
				foreach (Component c in komponente.ToArray()) {
					if (!(c is MonoBehaviour mb) || !mb) continue;
					MethodInfo m = Poruke.NadjiZaSlanje(c.GetType(), methodName, value);
					if (m == null) continue;
					primio = true;
					object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
					object rezultat = Engine.Pozovi(m, mb, args);
					if (rezultat is IEnumerator rutina) mb.StartCoroutine(rutina);
				}
			}
			if (!primio && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	static class Poruke {

		static readonly Dictionary<(Type, string), MethodInfo> kes = new Dictionary<(Type, string), MethodInfo>();
		const BindingFlags Sve = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// A method of that name with no parameter, through the base classes.
		internal static MethodInfo Nadji(Type tip, string ime) {
			if (kes.TryGetValue((tip, ime), out MethodInfo m)) return m;
			for (Type t = tip; t != null && m == null; t = t.BaseType) {
				foreach (MethodInfo kandidat in t.GetMethods(Sve)) {
					if (kandidat.Name == ime && kandidat.GetParameters().Length == 0 && !kandidat.IsGenericMethodDefinition) {
						m = kandidat;
						break;
					}
				}
			}
			kes[(tip, ime)] = m;
			return m;
		}

		internal static MethodInfo NadjiZaSlanje(Type tip, string ime, object vrednost) {
			for (Type t = tip; t != null; t = t.BaseType) {
				MethodInfo bezParametra = null;
				foreach (MethodInfo kandidat in t.GetMethods(Sve)) {
					if (kandidat.Name != ime || kandidat.IsGenericMethodDefinition) continue;
					ParameterInfo[] p = kandidat.GetParameters();
					if (p.Length == 1 && (vrednost == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(vrednost))) return kandidat;
					if (p.Length == 0) bezParametra = kandidat;
				}
				if (bezParametra != null) return bezParametra;
			}
			return null;
		}
	}

	// The defaults Unity's serializer gives a new component's serialized fields.
	static class PodrazumevanaPolja {

		internal static void Postavi(object o) {
			Postavi(o, 0);
		}

		static void Postavi(object o, int dubina) {
			if (dubina > 7) return;
			for (Type tip = o.GetType(); tip != null && tip != typeof(MonoBehaviour) && tip != typeof(object); tip = tip.BaseType) {
				if (tip.Assembly == typeof(Object).Assembly) return;
				foreach (FieldInfo f in tip.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					if (f.GetValue(o) != null) continue;
					object nova = Napravi(f.FieldType, dubina);
					if (nova != null) f.SetValue(o, nova);
				}
			}
		}

		static object Napravi(Type tip, int dubina) {
			if (tip == typeof(string)) return "";
			if (tip.IsArray && tip.GetArrayRank() == 1 && Serijalizuje(tip.GetElementType())) return Array.CreateInstance(tip.GetElementType(), 0);
			if (tip.IsGenericType && tip.GetGenericTypeDefinition() == typeof(List<>) && Serijalizuje(tip.GetGenericArguments()[0])) return Activator.CreateInstance(tip);
			if (tip.IsClass && !tip.IsAbstract && !typeof(Object).IsAssignableFrom(tip) && tip.IsDefined(typeof(SerializableAttribute), false) && tip.GetConstructor(Type.EmptyTypes) != null) {
				object nova = Activator.CreateInstance(tip);
				Postavi(nova, dubina + 1);
				return nova;
			}
			return null;
		}

		static bool Serijalizuje(Type tip) {
			return tip.IsPrimitive || tip.IsEnum || tip == typeof(string) || typeof(Object).IsAssignableFrom(tip)
				|| (tip.IsValueType && tip.Namespace == "UnityEngine") || tip.IsDefined(typeof(SerializableAttribute), false);
		}
	}
}
