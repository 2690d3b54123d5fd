// Stand-in for UnityEngine.Animator, AnimatorStateInfo, StateMachineBehaviour and
// RuntimeAnimatorController (Unity engine): the animator keeps its parameters, the state each layer was
// told to play, its speed and layer weights; it runs no state machine, so no transition fires and no
// StateMachineBehaviour is called by it (a test calls OnStateEnter / OnStateUpdate / OnStateExit as the
// engine would, with an AnimatorStateInfo it makes).
using System.Collections.Generic;

namespace UnityEngine {
	public class RuntimeAnimatorController : Object {
	}

	public struct AnimatorStateInfo {
		readonly string ime;

		// Stand-in only: the state's name and its length in seconds, for a test playing the engine.
		public AnimatorStateInfo(string name, float length) {
			ime = name;
			this.length = length;
		}

		public float length { get; }

		public bool IsName(string name) {
			return ime == name;
		}
	}

	public class StateMachineBehaviour {
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		}

		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		}

		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		}

		public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		}
	}

	public class Animator : Behaviour {
		// A trigger is kept as a bool set to true: nothing consumes it.
		readonly Dictionary<string, bool> boolovi = new Dictionary<string, bool>();
		readonly Dictionary<string, float> brojevi = new Dictionary<string, float>();
		readonly Dictionary<string, int> celi = new Dictionary<string, int>();
		readonly Dictionary<int, float> tezineSlojeva = new Dictionary<int, float>();
		readonly Dictionary<int, string> stanja = new Dictionary<int, string>();
		readonly Dictionary<int, float> vremenaStanja = new Dictionary<int, float>();

		public float speed { get; set; } = 1f;
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public bool GetBool(string name) {
			bool vrednost;
			return boolovi.TryGetValue(name, out vrednost) && vrednost;
		}

		public void SetBool(string name, bool value) {
			boolovi[name] = value;
		}

		public void SetFloat(string name, float value) {
			brojevi[name] = value;
		}

		public void SetInteger(string name, int value) {
			celi[name] = value;
		}

		public void SetTrigger(string name) {
			boolovi[name] = true;
		}

		public void SetLayerWeight(int layerIndex, float weight) {
			tezineSlojeva[layerIndex] = weight;
		}

		// The layer's current state becomes stateName, at normalizedTime.
		public void Play(string stateName, int layer, float normalizedTime) {
			stanja[layer] = stateName;
			vremenaStanja[layer] = normalizedTime;
		}

		// Moves the base layer's current state to the normalized time.
		public void ForceStateNormalizedTime(float normalizedTime) {
			vremenaStanja[0] = normalizedTime;
		}

		// No clip is sampled, so playback mode changes nothing here.
		public void StartPlayback() {
		}
	}
}
