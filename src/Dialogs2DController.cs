/*
 * Switches a set of dialog objects so that one or none is visible, coordinating the HUD frost
 * effect, the animation controller and sounds around it. PrikaziDijalog hides bubbles, enables the
 * chosen entry in dijaloziSvi and disables the rest. Except for Reward, it then starts a coroutine
 * that stops all sounds 1.2 s later. UgasiDijaloge hides every dialog, resets the time scale and
 * returns the 3D character to idle or to holding the gift. Update lets key 1 cycle through dialogs
 * and key 2 close them.
 */
using System.Collections;
using UnityEngine;

public class Dialogs2DController : MonoBehaviour
{
	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Alpha1))
		{
			// Key 1 steps through dialogs in order and skips indices 7 and 24. After showing 6,
			// brojac becomes 7 and is bumped to 8; after 23, 24 becomes 25. Once brojac reaches
			// dijaloziSvi.Length it wraps to 0.
			this.PrikaziDijalog(this.brojac);
			this.brojac++;
			if (this.brojac == 7)
			{
				this.brojac++;
			}
			if (this.brojac == 24)
			{
				this.brojac++;
			}
			if (this.brojac >= this.dijaloziSvi.Length)
			{
				this.brojac = 0;
			}
		}
		if (Input.GetKeyUp(KeyCode.Alpha2))
		{
			this.UgasiDijaloge();
		}
	}

	public void PrikaziDijalog(int dijalog)
	{
		if (Scene2dController.scene2DController.HudCamera.gameObject.activeInHierarchy)
		{
			Scene2dController.scene2DController.HudCamera.GetComponent<FrostAnimation>().PrikaziFrost();
		}
		if (AnimationController.animationControler.isActiveAndEnabled)
		{
			AnimationController.animationControler.UgasiSlushanje();
		}
		AnimationController.animationControler.ZaustaviCekanje(1);
		Bubbles2DController.bubbles2DController.UgasiSveBubbles();
		for (int i = 0; i < this.dijaloziSvi.Length; i++)
		{
			if (i == dijalog)
			{
				this.dijaloziSvi[i].SetActive(true);
			}
			else
			{
				this.dijaloziSvi[i].SetActive(false);
			}
		}
		// The Reward dialog keeps its sounds. Every other dialog stops all sounds after 1.2 s.
		if (dijalog != (int)dijalozi.Reward)
		{
			// Each call starts its own coroutine, so opening two dialogs within 1.2 s stops sounds
			// twice.
			base.StartCoroutine("ZaustaviSveZvuke");
		}
	}

	private IEnumerator ZaustaviSveZvuke()
	{
		yield return new WaitForSeconds(1.2f);
		SoundController.soundController.ZaustaviSveZvuke();
		yield break;
	}

	public void UgasiDijaloge()
	{
		if (Scene2dController.scene2DController.HudCamera.gameObject.activeInHierarchy)
		{
			Scene2dController.scene2DController.HudCamera.GetComponent<FrostAnimation>().SkloniFrost();
		}
		for (int i = 0; i < this.dijaloziSvi.Length; i++)
		{
			this.dijaloziSvi[i].SetActive(false);
		}
		// Sets the time scale back to 1 whatever it was, so time-driven motion resumes if it had
		// been paused.
		Time.timeScale = 1f;
		// The character animation is only restored while the 3D scene root is active.
		if (Scene3dController.scene3dController.sve3D.activeInHierarchy)
		{
			if (!AnimationController.animationControler.igraZaChristmas)
			{
				AnimationController.animationControler.PustiIdle("gasenjeDijaloga");
			}
			else
			{
				AnimationController.animationControler.DrziPoklon();
			}
		}
	}

	/// <summary>
	/// Indices into dijaloziSvi for the dialogs opened by name. Reward is 6, the dialog that keeps
	/// its sounds (its second sound starts after 1 s). 12 (overwrite a save), 13 (load a save),
	/// 25 (Christmas timer) and 26 (New Year timer) are opened by their number.
	/// </summary>
	public enum dijalozi {
		AndroidVolumeEkran = 0,
		BolestanDijalog = 1,
		BuyAdultPotionDialog = 2,
		DrugiCestitkaDijalog = 3,
		FollowPonude = 4,
		GreskaUSnimanju = 5,
		Reward = 6,
		MikrofonIOS = 7,
		Naughty_ShowGifts = 8,
		OdabirJezika = 9,
		PermisujuNotif = 10,
		PosleKupovine = 11,
		PraznaGalerija = 14,
		ProveriNetIliClaud = 15,
		PrviCestitkaDijalog = 16,
		Rate1 = 17,
		Rate2 = 18,
		SharePonude = 19,
		ToTired = 20,
		TryThese = 21,
		UpdateDostupan = 22,
		UspesnoSnimljeno = 23,
		leagalAndSupport = 24,
		lockedUntilLevel = 27,
		notEnoughCoins = 28,
		quit = 29,
		subscribe = 30,
		videoObavestenje = 31
	}

	public static RewardDijalogController rewardDialogController;

	public GameObject[] dijaloziSvi;

	public static Dialogs2DController dialogs2DController = null;

	public static bool aktivanDijalog;

	/// <summary>
	/// Index of the next dialog that key 1 shows; it starts at 0.
	/// </summary>
	private int brojac;
}
