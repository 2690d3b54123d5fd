// Stand-in for Unity's yield instructions, Coroutine and AsyncOperation (Unity engine); the Engine frame
// loop resumes coroutines on them.
using System.Collections;

namespace UnityEngine {

	public class YieldInstruction {
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour vlasnik;
		internal IEnumerator rutina;
		internal string ime;
		internal object ceka;
		internal int okvir;
		internal float doVremena;
		internal bool gotova;
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction {
	}

	public sealed class WaitForFixedUpdate : YieldInstruction {
	}

	public class AsyncOperation : YieldInstruction {
		bool gotovo;

		public bool isDone {
			get { return gotovo; }
		}

		/// <summary>
		/// Only 0 or 1 here, while Unity reports fractional progress while the operation runs.
		/// </summary>
		public float progress {
			get { return gotovo ? 1f : 0f; }
		}

		internal void Zavrsi() {
			gotovo = true;
		}
	}
}
