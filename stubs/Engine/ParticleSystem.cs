// Stand-in for UnityEngine.ParticleSystem (Unity engine): no particles are emitted or simulated, so
// none is ever alive.
namespace UnityEngine {
	public class ParticleSystem : Component {
		public bool IsAlive(bool withChildren) {
			return false;
		}
	}
}
