// Stand-in for UnityEngine.SocialPlatforms.ILocalUser and ISocialPlatform (Unity engine): the
// interfaces a social platform (here only Google Play Games' stand-in) implements for Social.
using System;

namespace UnityEngine.SocialPlatforms {

	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
	}
}
