// Stand-in for UnityEngine.Social (Unity engine): forwards to the platform that was activated
// (Social.Active, set by PlayGamesPlatform.Activate); none until then.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	public static class Social {

		static Social() {
			Engine.OnReset(() => Active = null);
		}

		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}
	}
}
