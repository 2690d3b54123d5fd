// Stand-in for UnityEngine.Animation and AnimationState (Unity engine): keeps which clips play and
// each clip's state by name; time does not move them, so a clip plays until Stop or another Play.
using System.Collections.Generic;

namespace UnityEngine {
	public class AnimationState {
		public float time { get; set; }
		public float normalizedTime { get; set; }
		public float speed { get; set; } = 1f;
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> stanja = new Dictionary<string, AnimationState>();
		readonly HashSet<string> pusteni = new HashSet<string>();

		public AnimationState this[string name] {
			get {
				AnimationState stanje;
				if (!stanja.TryGetValue(name, out stanje)) {
					stanje = new AnimationState();
					stanja[name] = stanje;
				}
				return stanje;
			}
		}

		// Plays the clip alone: the others stop.
		public bool Play(string animation) {
			pusteni.Clear();
			pusteni.Add(animation);
			return true;
		}

		// The clip joins the ones playing, as it would once they end.
		public AnimationState PlayQueued(string animation) {
			pusteni.Add(animation);
			return this[animation];
		}

		public void Stop() {
			pusteni.Clear();
		}

		public bool IsPlaying(string name) {
			return pusteni.Contains(name);
		}
	}
}
