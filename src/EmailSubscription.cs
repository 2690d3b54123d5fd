/*
 * Runs the newsletter sign-up form. It moves the form and panel between a resting and a raised
 * position as the name and email fields gain and lose focus. It validates the entries when
 * SendDugme is clicked and posts them with a list id chosen by the saved language. Update handles
 * Escape, HUD-camera button clicks, clearing error marks once a rejected field is edited, and the
 * focus-driven layout. While the loader is active, clicks and press animations are ignored; a
 * successful post adds 100 coins and opens the subscribe dialog.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;
using System.Globalization;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class EmailSubscription : MonoBehaviour
{
    public GameObject loader;
    public InputField nameField;
    public InputField emailField;
    public GameObject errorName;
    public GameObject errorEmail;

	/// <summary>
	/// Name under the last press; the layout code also reads it to keep the form raised while Send
	/// or close is being pressed.
	/// </summary>
	string rez2dKamera;
	private string pom = string.Empty;
    private string name = string.Empty;
    private string email = string.Empty;
	private Komunikacija kom;
	private EventSystem system;
	private Vector3 startPanelPos;
	/// <summary>
	/// Lets the end-of-edit focus hop happen only once per raise of the form; reset whenever the
	/// form returns to rest.
	/// </summary>
	private bool prebacio;
	public Transform panel;
	public GameObject introTekst;
	public Transform forma;
	/// <summary>
	/// True while the form is raised, so Update raises it, or schedules lowering, only when the
	/// focus state changes.
	/// </summary>
	private bool podesiPozicijuForme;
	/// <summary>
	/// Set when a send rejects the field; the matching duzina value holds the text length at that
	/// moment, so the error clears on the first edit that changes the length.
	/// </summary>
	private bool proveriErrorIme;
	private bool proveriErrorEmail;
	private int duzinaName;
	private int duzinaEmail;

	// Use this for initialization
	void Start ()
    {
	
	}


	void OnEnable()
	{
        loader.SetActive(false);

        if (GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		name = string.Empty;
		email = string.Empty;
		errorName.SetActive(false);
		duzinaName = 0;
		errorEmail.SetActive(false);
		duzinaEmail = 0;
		StartCoroutine("PodesiNaPocetku");

		if (kom != null)
		{
			kom.LogujFlurryDogadjaj("Subrscribe: EkranOtvoren");
		}

	}

	/// <summary>
	/// Puts the form and panel at their resting positions 0.05 s after enable and shows the intro
	/// text; these are the same values sacekajMalo restores.
	/// </summary>
	IEnumerator PodesiNaPocetku()
	{
		yield return new WaitForSeconds (0.05f);
		forma.position = new Vector3 (100f, -1.58f, 0f);
		panel.position = new Vector3 (100f, -1.1f, 90f);
		introTekst.SetActive(true);

		prebacio = false;

	}
	

	void OnDisable()
	{
        loader.SetActive(false);
        prebacio = false;
        // A coroutine started by name can only be stopped by name, which is why sacekajMalo is
        // always started with a string.
        StopCoroutine("sacekajMalo");

	}


	/// <summary>
	/// Moves focus to the email field when name editing ends. EndEditEmail mirrors this, and since
	/// both share prebacio, only the first end-of-edit after the form rises moves focus.
	/// </summary>
	public void EndEditName()
	{
        Debug.Log("EndEditName " + prebacio);
        if (!prebacio)
        {
            emailField.Select();
            emailField.ActivateInputField();
            
            prebacio = true;
        }
	}

	public void EndEditEmail()
	{
        Debug.Log("EndEditEmail " + prebacio);
        if (!prebacio)
        {
            nameField.Select();
            nameField.ActivateInputField();

            prebacio = true;
        }
	}


	// Update is called once per frame
	void Update ()
	{

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Komunikacija.Chartboost)
			{
                if (GameObject.Find("Komunikacija") != null) { GameObject.Find("Komunikacija").SendMessage("SkloniChartboost"); }
			}
			else
            {
                ScreenFlowController.screenFlowController.UpaliShopZaCoins();
            }
		}


		if (Input.GetMouseButtonDown(0)) 
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            // The raycast still runs while the loader shows, but press animations and clicks are
            // skipped, which blocks repeat sends.
            if (!loader.activeInHierarchy)
            {
			    AnimacijaDugmeta(rez2dKamera, 0);
            }
		} 
		
		else if (Input.GetMouseButtonUp(0)) 
		{
			string res2dKameraU = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera == res2dKameraU)
            {
                if (!loader.activeInHierarchy)
                {
			        KlikNa2DObjekat(res2dKameraU);
                }
			}
            if (!loader.activeInHierarchy)
            {
                AnimacijaDugmeta(rez2dKamera, 1);
            }
		}


		// An empty field shows its placeholder. After a rejected send, the first change in length
		// (for example 3 to 4 characters after "123" was refused) hides the error and the
		// placeholder and stops tracking.
		if (nameField.text.Length == 0)
		{
            nameField.placeholder.enabled = true;
		}
		else
		{
			if ((nameField.text.Length != duzinaName) && proveriErrorIme)
			{
                nameField.placeholder.enabled = false;
				proveriErrorIme = false;
				errorName.SetActive(false);
				duzinaName = 0;
			}
		}
		
		
		if (emailField.text.Length == 0 )
		{
            emailField.placeholder.enabled = true;
		}
		else
		{
			if ((emailField.text.Length != duzinaEmail) && proveriErrorEmail)
			{
                emailField.placeholder.enabled = false;
				proveriErrorEmail = false;
				errorEmail.SetActive(false);
				duzinaEmail = 0;
			}
		}


        // Focus on either field raises the form to y 2.9 and the panel to y 3.4 and cancels any
        // pending lowering; podesiPozicijuForme makes this run once per focus gain.
        if (nameField.isFocused || emailField.isFocused)
		{
			if (!podesiPozicijuForme)
			{
				podesiPozicijuForme = true;
				introTekst.SetActive(false);
				forma.position = new Vector3 (100f, 2.9f, 0f);
				panel.position = new Vector3 (panel.position.x, 3.4f, panel.position.z);
				StopCoroutine("sacekajMalo");
			}
		}
		else if ((rez2dKamera != "SendDugme") && (rez2dKamera != "xDugmeSubscribe") && !nameField.isFocused && !emailField.isFocused)
		{
			if (podesiPozicijuForme)
			{
				StartCoroutine("sacekajMalo");
				podesiPozicijuForme = false;
			}
		}
	}

	/// <summary>
	/// Returns the form, panel and intro text to rest and re-arms the focus hop.
	/// </summary>
	IEnumerator sacekajMalo()
	{
		yield return new WaitForSeconds(0.5f);
		forma.position = new Vector3 (100f, -1.58f, 0f);
		panel.position = new Vector3 (100f, -1.1f, 90f);
		introTekst.SetActive(true);
		prebacio = false;
	}


    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugmeSubscribe")
        {
            SoundController.soundController.PustiZvuk(0); //dugme
            ScreenFlowController.screenFlowController.UpaliShopZaCoins();
        }
		else if (imeObjekta == "NameDugme")
		{
			Debug.Log("NameDugme");

			nameField.Select();
			nameField.ActivateInputField();
		}
		else if (imeObjekta == "EmailDugme")
		{
            Debug.Log("EmailDugme");

            emailField.Select();
            emailField.ActivateInputField();
		}
		else if (imeObjekta == "SendDugme")
		{

            Debug.Log("************* KLIK NA SEND DUGME *********");

			SoundController.soundController.PustiZvuk(0); //dugme
		
            // Without Komunikacija.ImaNet nothing is validated; only the nemanet toast is shown.
            if (Komunikacija.ImaNet)
			{
				bool imeOK = false;
				bool emailOK = false;

					name = nameField.text.ToString();
					email = emailField.text.ToString();
						
					// IsAllNumbers treats empty text as all digits, so an empty name is rejected
					// just like "123"; "ab1" passes.
					if (IsAllNumbers(name))
					{
						Debug.Log("************* NIJE Dobro IME *********");
						proveriErrorIme = true;
						duzinaName = nameField.text.Length;
						imeOK = false;
						errorName.SetActive(true);
					}
					else
                    {
                        Debug.Log("************* Dobro je IME *********");
						imeOK = true;
						errorName.SetActive(false);
					}

			        // Both checks must pass: first the regex test after domain conversion, then
			        // the simpler split checks.
			        if (IsValidEmail(email) && VerifyEmailAddress(email))
					{
						emailOK = true;
						errorEmail.SetActive(false);
                    Debug.Log("************* Dobar je Email *********");
					}
					else
                    {
						proveriErrorEmail = true;
						duzinaEmail = emailField.text.Length;
						emailOK = false;
						errorEmail.SetActive(true);
                        Debug.Log("************* NIJE DOBAR Email *********");
					}

				
					
					// Only when both fields pass is the loader shown and error tracking reset
					// before posting; a failed field keeps its error visible.
					if (emailOK && imeOK)
					{
						errorName.SetActive(false);
						errorEmail.SetActive(false);
                    loader.SetActive(true);
						duzinaName = 0;
						duzinaEmail = 0;
						proveriErrorIme = false;
						proveriErrorEmail = false;
                    StartCoroutine(SubscribujWWW());
                }

            }
            else
            {
                if (kom != null)
                {
                    kom.Toastuj("nemanet");
                }
            }

        }
    }



    /// <summary>
    /// Posts the stored name and email with a list id chosen from the saved jezik value (default
    /// Engleski); any value that matches no branch falls into the last one.
    /// </summary>
    IEnumerator SubscribujWWW()
    {
        WWWForm form = new WWWForm();
        form.headers["Method"] = "POST";
        form.headers["Accept"] = "applicaton/json";

        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        string kojaLista = string.Empty;

        if (jezik == "Arapski"){

            kojaLista = "LIST_ID_ARABIC";
        
        }else if (jezik == "Engleski"){

            kojaLista = "LIST_ID_ENGLISH";
        
        }else if (jezik == "Francuski"){

            kojaLista = "LIST_ID_FRENCH";

        }else if (jezik == "Portugalski"){

            kojaLista = "LIST_ID_PORTUGUESE";

        }else if (jezik == "Ruski"){

            kojaLista = "LIST_ID_RUSSIAN";

        }else if (jezik == "Spanski"){
        
            kojaLista = "LIST_ID_SPANISH";
        
        }else if (jezik == "Srpski"){
        
            kojaLista = "LIST_ID_SERBIAN";
        
        }else if (jezik == "Turski"){
        
            kojaLista = "LIST_ID_TURKISH";
        
        }else if (jezik == "Vijetnamski"){
        
            kojaLista = "LIST_ID_VIETNAMESE";
        
        }else{ //Kineski

            kojaLista = "LIST_ID_CHINESE";
        }
        

        form.AddField("name", name);
        form.AddField("email", email);
        form.AddField("Igrica", "MyTalkingDog2");
        form.AddField("list", kojaLista);


        Dictionary<string, string> headers = form.headers;

        WWW w = new WWW("http://newsletter.example/subscribe", form.data, headers);
    
        // Suspends until the request finishes; a non-null w.error means it failed.
        yield return w;
     
        if (w.error != null){
     
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("Subrscribe: SubrscribeGreska");
            }


            loader.SetActive(false);
            
            nameField.enabled = true;
            emailField.enabled = true;
            Debug.Log("NIJE Uspeno Subscribovao");
     
        }else{
     
            loader.SetActive(false);
            Debug.Log(" Uspeno Subscribovao");
            // The 100 coins are granted only for a response without an error.
            CoinsDiamondsController.IzmeniStanjeCoina(100);
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("Subrscribe: SubrscribeUspesan");
            }

            ScreenFlowController.screenFlowController.UpaliSubscribeDijalog();
        }
    }



 	/// <summary>
 	/// Returns true when any character is a digit, not only when all are; null or empty gives
 	/// false. Used to reject a second domain label such as "c1".
 	/// </summary>
 	private bool IsNumber(string str)
 		{
 		if (string.IsNullOrEmpty(str)) {
 			return false; }
 	
 		for (int i = 0; i < str.Length; i++) 
		{
			if (Char.IsNumber(str[i])) 
			{
				return true;
			}
		}
		return false;
 	}

    /// <summary>
    /// True when every character is a digit or the string is null or empty; "123" gives true, "a1"
    /// gives false.
    /// </summary>
    private bool IsAllNumbers(string str)
     {
        int brojac = 0;
        if (string.IsNullOrEmpty(str))
        {
            Debug.Log("Nul");
            return true;
        }
        
        for (int i = 0; i < str.Length; i++)
        {
            if (Char.IsNumber(str[i]))
            {
                brojac++;
            }
        }
        
        if (brojac == str.Length)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Set by DomainMapper during the Regex.Replace in IsValidEmail, and reset at the start of each
    /// IsValidEmail call.
    /// </summary>
    bool invalid = false;

	public bool IsValidEmail(string strIn)
	{
        invalid = false;

        if (String.IsNullOrEmpty(strIn))
        {
            return false;
        }
		
		
        // Rewrites everything after the first @ through DomainMapper into its ASCII form, so
        // non-ASCII domains are tested in encoded form.
        strIn = Regex.Replace(strIn, @"(@)(.+)$", new MatchEvaluator(DomainMapper));
        if (invalid)
        {
            return false;
        }
		
		

        // The local part is either quoted, or starts and ends with a letter or digit with no two
        // dots in a row. The domain is either a bracketed four-number literal or dotted labels
        // ending in a letter-or-digit label 2 to 17 characters long.
        return Regex.IsMatch(strIn,
                               "^(?(\")(\"[^\"]+?\"@)|(([0-9a-z]((\\.(?!\\.))|[-!#\\$%&'\\*\\+/=\\?\\^`\\{\\}\\|~\\w])*)(?<=[0-9a-z])@))(?(\\[)(\\[(\\d{1,3}\\.){3}\\d{1,3}\\])|(([0-9a-z][-\\w]*[0-9a-z]*\\.)+[a-z0-9]{2,17}))$",
                               RegexOptions.IgnoreCase);
    }

	/// <summary>
	/// Group 1 is the @ and group 2 the domain; a domain that IdnMapping rejects sets invalid and
	/// is returned unchanged.
	/// </summary>
	private string DomainMapper(Match match)
	{
        IdnMapping idn = new IdnMapping();

        string domainName = match.Groups[2].Value;
        try
        {
            domainName = idn.GetAscii(domainName);
        }
        catch (ArgumentException)
        {
            invalid = true;
        }
        return match.Groups[1].Value + domainName;
    }


	  bool VerifyEmailAddress(string address)
	{
		string[] host = address.Split('@');
		if (host[0].Length < 1) {
			return false; }
		
		if (host.Length == 2)
		{
			string[] domains = host[1].Split('.');
			if (domains.Length >= 2) {
				if (domains[domains.Length - 1].Length == 0 || domains[0].Length < 1 || domains[1].Length < 1 || IsNumber(domains[1])) {
					return false; }
				return true;
			} 
		  return false;
		}
		return false;
	}


    /// <summary>
    /// A false arg means the app is resuming, so the loader is hidden and both fields are enabled
    /// again.
    /// </summary>
    void OnApplicationPause(bool arg)
    {
        if (arg == false)
        {
            loader.SetActive(false);
            nameField.enabled = true;
            emailField.enabled = true;
        }
    }

    /// <summary>
    /// An on value of 0 stores the pressed name in pom and sets dugmePritisnuto; any other value
    /// clears it on the object named in pom.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {

        if (on == 0)
        {
            pom = arg;
          
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }

        else
        {

            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }

        }
    }

	  /// <summary>
	  /// Casts from the HUD camera for up to 30 units and returns the hit object's name, or an
	  /// empty string on a miss.
	  /// </summary>
	  string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;

        Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast (ray, out hit, 30)) 
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
}
