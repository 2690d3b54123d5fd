/// <summary>
/// Shared numbers passed without a cast: sound indices and mission ids.
/// </summary>
public class Enumerisi {

	public static class soundController {
		// No other script plays these by number; they take free SoundController slots.
		public const int SantaKucka = 88;
		public const int KenjeHot = 89;
	}

	/// <summary>
	/// Mission ids for MisijeGlavnaKontrola.IspunjenZadatak; each equals the task number its caller
	/// passes with it.
	/// </summary>
	public static class zadaci {
		public const int PusenjeKlonje = 64;
		public const int KobasicaIPustenjeKlonje = 89;
	}
}
