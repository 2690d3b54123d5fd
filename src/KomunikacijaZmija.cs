/*
 * Holds static flags and round values shared with the snake game's other scripts, and forwards
 * named calls to the Android activity. KontrolaProtokaKrozEkraneZmija reads trenutanSkor and
 * brojKoina when it builds the revive and end screens.
 */
using UnityEngine;

public class KomunikacijaZmija : MonoBehaviour {
	
	public static bool Chartboost;

	public GameObject onemoguciKlikChartboost;

	public static bool imaVideoReklame = false;
	public static bool moguNotifikacije = true;
	public static bool zoveVideoReklameIzShop = false;

	
	public static bool prviPut = true;
	
	bool IzUnity=false;

	public static int trenutanSkor;
	public static int trenutnaDuzina;
	public static int brojKoina;

	
	/// <summary>
	/// Looks up the current Unity activity through JNI and calls the Java method named imeFunkcije
	/// with one string argument. The using blocks release both JNI references once the call
	/// returns.
	/// </summary>
	void PozoviEclipse(string imeFunkcije, string parametar)
	{
		Debug.Log("zove eclipse iz Zmijice: " + imeFunkcije);
		using (AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject> ("currentActivity"))
			{
				activity.Call (imeFunkcije, parametar);
			}
		}
		
		
	}
	// Use this for initialization
	void Awake () 
	{

	
		

	
	}
	
	void PodesiNaPocetku()
	{

		
	}

	 public void OnemoguciResume()
	{
		
	}
	
	public void Reklame(string lok)
	{
		
	}
	
	
	public void ProveriVideoReklame()
	{
		
		// Sends the request to the activity's ProveraVideoReklama method through PozoviEclipse.
		PozoviEclipse("ProveraVideoReklama","aaaa");
		
	
		
	}
	
	public void ProverioReklame(string pom)
	{
		
	}
	
	public void Vibriraj()
	{
	
	
		
	}
	
	public void VibrirajGameOver()
	{
		
		
		
	}
	
	
}
