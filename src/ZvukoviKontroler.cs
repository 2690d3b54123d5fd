/// <summary>
/// Names for SoundController indices, matching the numbers other scripts play for the same thing.
/// </summary>
public class ZvukoviKontroler {

	public static class Sounds {
		// Button click; the tutorial living room plays 0 for the same buttons.
		public const int ui_short_info_1_2_2_1_1 = 0;
		// Tickling with the feather; the tutorial stops 52 at the same place.
		public const int levelup_petting_my_pet = 52;
		// Sleep potion; BedRoom2DController plays 71 for SkipSleepDugme.
		public const int skip_sleep_potion_pop_sound = 71;
		// Screenshot button; the bedroom and the tutorial bathroom play 76.
		public const int ui_click_2_2_v1_6_5_1 = 76;
		// The tutorial living room's UpaliZvuk plays 14.
		public const int backgroundMusicLivingRoomFirstDone = 14;
	}
}
