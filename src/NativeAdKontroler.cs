/// <summary>
/// The native ad the host reported. Komunikacija's host callbacks fill it; the living room and
/// the bedroom read it.
/// </summary>
public class NativeAdKontroler {

	public static bool ad_loaded = false;

	public static string title_text_str = string.Empty;
	public static string calltoaction_text_str = string.Empty;
	public static string ad_text_str = string.Empty;
	public static string ad_choises_url = string.Empty;
}
