// Stand-in for the Unity engine's player loop (stand-in only: Unity has no such class). The example and the
// tests run frames through it: Awake/OnEnable/Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate,
// end-of-frame coroutines, Destroy and scene loads, advancing Time; it also sets Input for one frame and sends
// OnApplicationPause/OnApplicationQuit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		static readonly List<GameObject> objekti = new List<GameObject>();
		static readonly List<Action> resetAkcije = new List<Action>();
		static readonly List<(Object o, float vreme)> zaUnistenje = new List<(Object, float)>();
		static readonly List<Poziv> invokes = new List<Poziv>();
		static readonly List<Coroutine> korutine = new List<Coroutine>();
		static bool uOkviru;
		static int scenaNaCekanju = -1;
		static AsyncOperation ucitavanje;

		/// <summary>Length of one frame in real seconds.</summary>
		public static float FrameLength = 1f / 30f;

		/// <summary>Every build index the game asked to load, in order.</summary>
		public static readonly List<int> RequestedScenes = new List<int>();

		/// <summary>Exceptions thrown by the game's code inside the frame loop (logged, as Unity does, and kept here).</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		class Poziv {
			internal MonoBehaviour vlasnik;
			internal string metoda;
			internal float vreme;
			internal float ponavljanje;
		}

		internal static IEnumerable<GameObject> AllGameObjects {
			get { return objekti.ToArray(); }
		}

		internal static void OnReset(Action a) {
			resetAkcije.Add(a);
		}

		internal static void Registruj(GameObject go) {
			objekti.Add(go);
		}

		// A prefab is an asset, not a scene object: it and its children leave the scene's objects.
		internal static void IzbaciIzScene(GameObject go) {
			foreach (Transform dete in go.transform.deca) IzbaciIzScene(dete.gameObject);
			objekti.Remove(go);
		}

		/// <summary>A clean engine: no objects, time zero, no input, the data folder given (a new temporary one when
		/// null) with the prefs read from it.</summary>
		public static void Reset(string dataFolder = null) {
			foreach (GameObject go in objekti) {
				go.unisten = true;
				foreach (Component c in go.komponente) c.unisten = true;
			}
			objekti.Clear();
			zaUnistenje.Clear();
			invokes.Clear();
			korutine.Clear();
			RequestedScenes.Clear();
			Exceptions.Clear();
			scenaNaCekanju = -1;
			ucitavanje = null;
			uOkviru = false;
			Time.Resetuj();
			Input.Resetuj();
			Application.Resetuj(dataFolder ?? Path.Combine(Path.GetTempPath(), "game-data-" + Guid.NewGuid().ToString("N")));
			PlayerPrefs.Ucitaj();
			foreach (Action a in resetAkcije.ToArray()) a();
		}

		public static void RunFrames(int count) {
			for (int i = 0; i < count; i++) RunFrame();
		}

		/// <summary>Runs frames until that much game time has passed.</summary>
		public static void RunSeconds(float seconds) {
			float kraj = Time.realtimeSinceStartup + seconds;
			while (Time.realtimeSinceStartup < kraj - 0.0001f) RunFrame();
		}

		public static void RunFrame() {
			uOkviru = true;
			try {
				Time.Napreduj(FrameLength);
				List<MonoBehaviour> skripte = AktivneSkripte();
				foreach (MonoBehaviour mb in skripte) {
					if (!mb.startovan && mb.isActiveAndEnabled) {
						mb.startovan = true;
						mb.PozoviPoruku("Start");
					}
				}
				// FixedUpdate runs exactly once per frame here, whatever FrameLength is, while
				// Unity calls it zero or more times per frame so that it keeps to its fixed time
				// step.
				Pozovi(skripte, "FixedUpdate");
				NastaviKorutine(typeof(WaitForFixedUpdate));
				Pozovi(skripte, "Update");
				PozoviInvokes();
				NastaviKorutine(null);
				Pozovi(skripte, "LateUpdate");
				NastaviKorutine(typeof(WaitForEndOfFrame));
				Unisti(false);
				UcitajScenu();
			} finally {
				uOkviru = false;
				Input.PosleOkvira();
			}
		}

		public static void ApplicationPause(bool pause) {
			Posalji("OnApplicationPause", pause);
		}

		public static void ApplicationQuit() {
			Posalji("OnApplicationQuit", null);
			PlayerPrefs.Save();
		}

		static void Posalji(string poruka, object vrednost) {
			foreach (MonoBehaviour mb in AktivneSkripte()) {
				if (!mb.isActiveAndEnabled) continue;
				MethodInfo m = Poruke.NadjiZaSlanje(mb.GetType(), poruka, vrednost);
				if (m != null) Pozovi(m, mb, m.GetParameters().Length == 0 ? null : new[] { vrednost });
			}
		}

		// Input for the next frame only.
		public static void MouseButtonDown(Vector3 position) { Input.Postavi(position, true, true, false); }
		public static void MouseButtonHeld(Vector3 position) { Input.Postavi(position, false, true, false); }
		public static void MouseButtonUp(Vector3 position) { Input.Postavi(position, false, false, true); }
		public static void KeyDown(KeyCode key) { Input.dole.Add(key); }
		public static void KeyUp(KeyCode key) { Input.gore.Add(key); }
		public static void Touches(params Touch[] touches) { Input.dodiri = touches; }

		static List<MonoBehaviour> AktivneSkripte() {
			List<MonoBehaviour> lista = new List<MonoBehaviour>();
			foreach (GameObject go in objekti.ToArray()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.komponente) {
					if (c is MonoBehaviour mb) lista.Add(mb);
				}
			}
			return lista;
		}

		static void Pozovi(List<MonoBehaviour> skripte, string poruka) {
			foreach (MonoBehaviour mb in skripte) {
				if (mb && mb.startovan && mb.isActiveAndEnabled) mb.PozoviPoruku(poruka);
			}
		}

		// Calls the game's code as Unity does: an exception is logged and the frame goes on. Outside the
		// frame loop (a test's own call) it is thrown to the caller.
		internal static object Pozovi(MethodInfo m, object cilj, object[] args) {
			try {
				return m.Invoke(cilj, args);
			} catch (TargetInvocationException e) when (uOkviru) {
				Exceptions.Add(e.InnerException);
				Debug.LogError(e.InnerException);
				return null;
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}

		internal static void DodajInvoke(MonoBehaviour mb, string metoda, float posle, float ponavljanje) {
			invokes.Add(new Poziv { vlasnik = mb, metoda = metoda, vreme = Time.time + posle, ponavljanje = ponavljanje });
		}

		internal static void OtkaziInvoke(MonoBehaviour mb, string metoda) {
			invokes.RemoveAll(p => p.vlasnik == mb && (metoda == null || p.metoda == metoda));
		}

		static void PozoviInvokes() {
			foreach (Poziv p in invokes.ToArray()) {
				if (!invokes.Contains(p) || p.vreme > Time.time) continue;
				if (!p.vlasnik) {
					invokes.Remove(p);
					continue;
				}
				if (p.ponavljanje > 0f) p.vreme += p.ponavljanje;
				else invokes.Remove(p);
				MethodInfo m = Poruke.Nadji(p.vlasnik.GetType(), p.metoda);
				if (m != null) Pozovi(m, p.vlasnik, null);
			}
		}

		internal static Coroutine PokreniKorutinu(MonoBehaviour mb, IEnumerator rutina, string ime) {
			Coroutine k = new Coroutine { vlasnik = mb, rutina = rutina, ime = ime };
			korutine.Add(k);
			Korak(k);
			return k;
		}

		internal static void ZaustaviKorutine(MonoBehaviour mb, string ime) {
			foreach (Coroutine k in korutine.ToArray()) {
				if (k.vlasnik == mb && (ime == null || k.ime == ime)) {
					k.gotova = true;
					korutine.Remove(k);
				}
			}
		}

		static void Korak(Coroutine k) {
			bool jos;
			try {
				jos = k.rutina.MoveNext();
			} catch (Exception e) when (uOkviru) {
				Exceptions.Add(e);
				Debug.LogError(e);
				jos = false;
			}
			if (!jos) {
				k.gotova = true;
				korutine.Remove(k);
				return;
			}
			object ceka = k.rutina.Current;
			if (ceka is IEnumerator ugnjezdena) ceka = PokreniKorutinu(k.vlasnik, ugnjezdena, null);
			k.ceka = ceka;
			k.okvir = Time.frameCount;
			k.doVremena = ceka is WaitForSeconds ws ? Time.time + ws.seconds : 0f;
		}

		static void NastaviKorutine(Type vrsta) {
			foreach (Coroutine k in korutine.ToArray()) {
				if (k.gotova || !korutine.Contains(k)) continue;
				if (!k.vlasnik) {
					korutine.Remove(k);
					continue;
				}
				object c = k.ceka;
				Type tip = c is WaitForFixedUpdate || c is WaitForEndOfFrame ? c.GetType() : null;
				if (tip != vrsta || k.okvir >= Time.frameCount && vrsta == null) continue;
				if (Spremna(k)) Korak(k);
			}
		}

		static bool Spremna(Coroutine k) {
			object c = k.ceka;
			if (c is WaitForSeconds) return Time.time >= k.doVremena;
			if (c is Coroutine ugnjezdena) return ugnjezdena.gotova;
			if (c is AsyncOperation op) return op.isDone;
			// Any yielded object with a bool isDone property is waited on until that property is
			// true; Unity waits this way only on its own async operations, and an unknown yielded
			// object just resumes on a later frame.
			if (c != null) {
				PropertyInfo gotovo = c.GetType().GetProperty("isDone");
				if (gotovo != null && gotovo.PropertyType == typeof(bool)) return (bool)gotovo.GetValue(c);
			}
			return true;
		}

		internal static void ZakaziUnistenje(Object o, float posle) {
			if (!uOkviru && posle <= 0f) UnistiOdmah(o);
			else zaUnistenje.Add((o, Time.time + posle));
		}

		static void Unisti(bool sve) {
			foreach (var par in zaUnistenje.ToArray()) {
				if (sve || par.vreme <= Time.time) {
					zaUnistenje.Remove(par);
					UnistiOdmah(par.o);
				}
			}
		}

		static void UnistiOdmah(Object o) {
			if (!o) return;
			if (o is GameObject go) {
				if (go.activeInHierarchy) GameObject.PromenaAktivnosti(go, false);
				UnistiStablo(go);
				if (go.transform.parent != null) go.transform.parent.deca.Remove(go.transform);
			} else if (o is Component c && !(c is Transform)) {
				if (c is MonoBehaviour mb) {
					ZaustaviKorutine(mb, null);
					if (mb.isActiveAndEnabled && mb.probudjen) mb.PozoviPoruku("OnDisable");
					if (mb.probudjen) mb.PozoviPoruku("OnDestroy");
				}
				c.go.komponente.Remove(c);
				c.unisten = true;
			} else {
				o.unisten = true;
			}
		}

		static void UnistiStablo(GameObject go) {
			foreach (Transform dete in go.transform.deca.ToArray()) UnistiStablo(dete.gameObject);
			foreach (Component c in go.komponente.ToArray()) {
				if (c is MonoBehaviour mb && mb.probudjen) mb.PozoviPoruku("OnDestroy");
				c.unisten = true;
			}
			invokes.RemoveAll(p => p.vlasnik.go == go);
			go.unisten = true;
			objekti.Remove(go);
		}

		internal static AsyncOperation ZakaziScenu(int indeks) {
			RequestedScenes.Add(indeks);
			scenaNaCekanju = indeks;
			ucitavanje = new AsyncOperation();
			AsyncOperation op = ucitavanje;
			if (!uOkviru) UcitajScenu();
			return op;
		}

		// The scene's own content is not written: loading destroys what DontDestroyOnLoad did not keep.
		static void UcitajScenu() {
			if (scenaNaCekanju < 0) return;
			int indeks = scenaNaCekanju;
			scenaNaCekanju = -1;
			foreach (GameObject go in objekti.ToArray()) {
				if (go && go.transform.parent == null && !go.trajan) UnistiOdmah(go);
			}
			Application.loadedLevel = indeks;
			ucitavanje.Zavrsi();
		}
	}
}
