// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (Unity engine): the object a component
// sits on, enabling with OnEnable/OnDisable, Invoke and coroutines (run by the Engine frame loop).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine {

	public class Component : Object {

		internal GameObject go;

		public GameObject gameObject {
			get { return go; }
		}

		public Transform transform {
			get { return go?.transform; }
		}

		public override string name {
			get { return go != null ? go.name : base.name; }
			set { if (go != null) go.name = value; else base.name = value; }
		}

		public string tag {
			get { return go.tag; }
			set { go.tag = value; }
		}

		public T GetComponent<T>() {
			return go.GetComponent<T>();
		}

		public void SendMessage(string methodName) {
			go.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value) {
			go.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component {

		bool ukljucen = true;

		public bool enabled {
			get { return ukljucen; }
			set {
				if (ukljucen == value) return;
				ukljucen = value;
				if (this is MonoBehaviour mb && go != null && go.activeInHierarchy && mb.probudjen) {
					mb.PozoviPoruku(value ? "OnEnable" : "OnDisable");
				}
			}
		}

		internal void PostaviEnabledTiho(bool vrednost) {
			ukljucen = vrednost;
		}

		public bool isActiveAndEnabled {
			get { return ukljucen && go != null && go.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour {

		internal bool probudjen;
		internal bool startovan;

		internal void Probudi() {
			if (probudjen) return;
			probudjen = true;
			PozoviPoruku("Awake");
		}

		internal void PozoviPoruku(string ime) {
			MethodInfo m = Poruke.Nadji(GetType(), ime);
			if (m == null) return;
			object rezultat = Engine.Pozovi(m, this, null);
			if (rezultat is IEnumerator rutina) StartCoroutine(rutina);
		}

		public void Invoke(string methodName, float time) {
			Engine.DodajInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.DodajInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName) {
			Engine.OtkaziInvoke(this, methodName);
		}

		/// <summary>
		/// No check that the object is active: Unity refuses to start a coroutine on an inactive
		/// game object and logs an error, while this stub starts it and steps it once at once.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			return Engine.PokreniKorutinu(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName) {
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value) {
			MethodInfo m = Poruke.NadjiZaSlanje(GetType(), methodName, value);
			if (m == null) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			return Engine.PokreniKorutinu(this, (IEnumerator)m.Invoke(this, args), methodName);
		}

		public void StopCoroutine(string methodName) {
			Engine.ZaustaviKorutine(this, methodName);
		}
	}
}
