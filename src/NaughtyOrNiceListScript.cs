/*
 * Runs a five-question quiz. OnEnable resets marks and dialogs, picks five distinct random
 * question numbers, fetches their texts from the parser, wraps them and sets a font by language.
 * Clicks come through Update, which raycasts from the HUD camera on press and release and acts
 * only when both hit the same object. Toggling a question flips its mark and checkmark; Submit
 * scores the marks against each question's good flag, and a coroutine plays the gauge animation
 * and opens the nice or naughty dialog. questionsAnswered locks question and submit input until
 * the next OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class NaughtyOrNiceListScript : MonoBehaviour 
{
		/// <summary>
		/// Name of the object hit on mouse press, compared with the hit on release.
		/// </summary>
		private string rez2dKamera;

		public TextMesh[] questionsTexts;
		public GameObject[] checkmarkObjects;
	
		public Animator gaugeAnimator;

		public Font SpecijalniFont;
		public Material SpecijalniFontMaterijal;
		public Font ObicanFont;
		public Material ObicanFontMaterijal;
		
		public Font taiFont;
		public Material taiMaterijal;

		/// <summary>
		/// The three arrays are indexed by slot 0 to 4, matching questionsTexts and
		/// checkmarkObjects by position.
		/// </summary>
		private bool[] questionMarked = new bool[5];
		private int[] xmlNumberOfQuestion = new int[5];
		private bool[] questionIsGood = new bool[5];

		public xmlParserText parserForTexts;

		private bool questionsAnswered;

		public GameObject niceDialog;
		public GameObject naughtyDialog;

		void OnEnable()
		{
			niceDialog.SetActive(false);
			naughtyDialog.SetActive(false);
			questionsAnswered=false;
			for(int i=0; i<questionMarked.Length; i++)
			{
				questionMarked[i]=false;
				checkmarkObjects[i].SetActive(false);
			}

			SetQuestions();
		}

		/// <summary>
		/// Inserts line breaks for wrapping. For a jezik other than "Japanski", text longer than 30
		/// gets a break after the last space below index 31, then, if it is still over 60 long,
		/// after the last space after that break below index 61. Example: 45 characters with spaces
		/// at 10, 25 and 35 gets a break after index 25; the result is 46 long, so there is no
		/// second break. For "Japanski" the limits are 20 and 21 with one break only. Text with no
		/// qualifying space comes back unchanged.
		/// </summary>
		private string SrediTekst(string txt)
		{
			string jezik= PlayerPrefs.GetString("jezik","Engleski");
			int prvoenter=-1;
			int drugoenter=-1;
				
			if(jezik !="Japanski")
			{
				if(txt.Length>30)
				{
					for(int i =0; i <txt.Length;i++)
					{
						if(i<31 && txt[i]==' ')
						{
								prvoenter=i;
						}
							
					}
						
					if(prvoenter!=-1)
					{
							txt=txt.Insert(prvoenter+1,"\n");
							
							if(txt.Length>60)
							{
								// Starts at prvoenter+2 because prvoenter+1 now holds the inserted
								// newline.
								for(int i =prvoenter+2; i <txt.Length;i++)
								{
									if(i<61 &&txt[i]==' ')
									{
										drugoenter=i;
									}	
								}
								
								if(drugoenter!=-1)
								{
									txt=txt.Insert(drugoenter+1,"\n");
								}
							}
					}
				
					
				}
			
			}
			else
			{
				if(txt.Length>20)
				{
					for(int i =0; i <txt.Length;i++)
					{
						if(i<21 && txt[i]==' ')
						{
							prvoenter=i;
						}
						
					}
					
					if(prvoenter!=-1)
					{
						txt=txt.Insert(prvoenter+1,"\n");
					}
						
					
				}
				
			}
			
			return txt;
			
		}
		
		private void SetQuestions()
		{
			string jezik= PlayerPrefs.GetString("jezik","Engleski");
		
			// Cleared to -1 first so ReturnRandomUnusedNumber does not treat numbers from the
			// previous round as already used.
			for(int i=0; i<xmlNumberOfQuestion.Length; i++)
			{	
				xmlNumberOfQuestion[i]=-1;
			}
		
			for(int i=0; i<xmlNumberOfQuestion.Length; i++)
			{	
				xmlNumberOfQuestion[i]=ReturnRandomUnusedNumber();
				Debug.Log("xmlNumberOfQuestion "+i+" = "+xmlNumberOfQuestion[i]);
				
				// Numbers 0 to 21 are good questions and 22 to 39 bad ones; the parser is asked
				// for number+1, so its index runs 1 to 40.
				if(xmlNumberOfQuestion[i]>21)
				{
					questionIsGood[i]=false;
				}
				else
				{
					questionIsGood[i]=true;
				}
				
				questionsTexts[i].text=SrediTekst(parserForTexts.VratiMiTekstPitanjeZaNaughty(xmlNumberOfQuestion[i]+1));
				
				// "Tajlandski" takes its own font; languages in ProveriJezikZaFont's list get
				// ObicanFont, and all others get SpecijalniFont.
				if(jezik=="Tajlandski")
				{
						questionsTexts[i].font=taiFont;
						questionsTexts[i].GetComponent<Renderer>().material=taiMaterijal;
				}
				else if(ProveriJezikZaFont(jezik))
				{
						questionsTexts[i].font=SpecijalniFont;
						questionsTexts[i].GetComponent<Renderer>().material=SpecijalniFontMaterijal;
				}
				else
				{
						questionsTexts[i].font=ObicanFont;
						questionsTexts[i].GetComponent<Renderer>().material=ObicanFontMaterijal;
				}
				
			}
		}

		private void SubmitClicked()
		{
			LivingRoom2DController.livingRoom2DController.KliknutSubmitNotyOrNice();
			if(MisijeGlavnaKontrola.kontrolaMisija!=null)
			{
					MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(34,1,34);
			}
				
			questionsAnswered=true;
			// Counts slots where the mark equals the good flag, so both a marked good question and
			// an unmarked bad one score. More than 3 means at least 4 of 5; for example, one wrong
			// slot gives 4 and the nice result.
			int numberOfTrue=0;
			for(int i=0; i<xmlNumberOfQuestion.Length; i++)
			{
				if(questionIsGood[i]==questionMarked[i])
				{	
					numberOfTrue++;
				}	
			}
			
			Debug.Log("numberOfTrue: "+numberOfTrue);
			
			//da li je nice
			if(numberOfTrue>3)
			{
			//animacija
				Debug.Log("bio je dobar");
				// Coroutines are started by name; the sound plays at once while the animation runs
				// over the next 3 seconds.
				StartCoroutine("ShowNiceAnimation");
				
				SoundController.soundController.PustiZvuk(81);
					
			}
			//ne
			else
			{
			//animacija
				Debug.Log("bio je losh");
				StartCoroutine("ShowNaughtyAnimation");
				
				SoundController.soundController.PustiZvuk(56);
				
			}
			
		
		}
		
			/// <summary>
			/// Moves the gauge to its pre-state, waits 1 s, triggers the good result, waits 2 s,
			/// shows frost if the HUD camera is active, passes 200 to IzmeniStanjeCoina, then opens
			/// niceDialog.
			/// </summary>
			IEnumerator ShowNiceAnimation()
			{
			//animacija
					gaugeAnimator.SetTrigger("PredjiUPredStanje");
					yield return new WaitForSeconds(1f);
					gaugeAnimator.SetTrigger("BioJeDobar");
					yield return new WaitForSeconds(2f);
					
					if(Scene2dController.scene2DController.HudCamera.gameObject.activeInHierarchy)
					{
						Scene2dController.scene2DController.HudCamera.GetComponent<FrostAnimation>().PrikaziFrost();
					}
					
					CoinsDiamondsController.IzmeniStanjeCoina(200);
					
					niceDialog.SetActive(true);
			}
			
			/// <summary>
			/// Same timing as ShowNiceAnimation, but with the bad trigger, no coin change and
			/// naughtyDialog.
			/// </summary>
			IEnumerator ShowNaughtyAnimation()
			{
				gaugeAnimator.SetTrigger("PredjiUPredStanje");
					yield return new WaitForSeconds(1f);
					gaugeAnimator.SetTrigger("BioJeLosh");
					yield return new WaitForSeconds(2f);
					
					if(Scene2dController.scene2DController.HudCamera.gameObject.activeInHierarchy)
					{
						Scene2dController.scene2DController.HudCamera.GetComponent<FrostAnimation>().PrikaziFrost();
					}
					
					naughtyDialog.SetActive(true);
			}

		/// <summary>
		/// Returns false for the six listed jezik values and true for every other value.
		/// </summary>
		private bool ProveriJezikZaFont(string trenutni)
		{
			if(trenutni=="Arapski" || trenutni=="Japanski"
				|| trenutni=="Kineski" || trenutni=="Koreanski"
				|| trenutni=="Ruski" || trenutni=="Vijetnamski")
			{
					return false;
			}
			return true;
			
		}

		/// <summary>
		/// Draws from 0 to 39, because the integer Range excludes its upper bound, and recurses
		/// until the number is not already in xmlNumberOfQuestion; with five slots and forty
		/// numbers a free number always exists.
		/// </summary>
		private int ReturnRandomUnusedNumber()
		{
			int newNumber= UnityEngine.Random.Range(0,40);
			bool thisNumberAlreadyExists=false;
			
			for(int i=0; i<xmlNumberOfQuestion.Length; i++)
			{
				if(newNumber==xmlNumberOfQuestion[i])
				{
					thisNumberAlreadyExists=true;
				}
			}
			
			if(thisNumberAlreadyExists==false)
			{
				return newNumber;
			}
			else
			{
				return ReturnRandomUnusedNumber();
			}
			
		}

		private void ClickedOnQuestion(int question)
		{
			Debug.Log("ClickedOnQuestion: "+question);
			if(questionMarked[question]==true)
			{
				questionMarked[question]=false;
			}
			else
			{
				questionMarked[question]=true;
			}
			
			checkmarkObjects[question].SetActive(questionMarked[question]);
			SoundController.soundController.PustiZvuk(74);
		}

		void Update () 
		{
			// N re-rolls the questions without clearing the marks.
			if(Input.GetKeyUp(KeyCode.N))
			{
				SetQuestions();
			}
			
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				if(Scene2dController.scene2DController.HudCamera.gameObject.activeInHierarchy)
				{
					Scene2dController.scene2DController.HudCamera.GetComponent<FrostAnimation>().SkloniFrost();
				}
				
				ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
			}
			
				// Press stores the hit name and presses its button; release counts as a click only
				// if the same object is hit again, then releases the button stored at press.
				if( Input.GetMouseButtonDown( 0 ) )
				{
					rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
					
					AnimacijaDugmeta(rez2dKamera,0);
					
					
				}
				else if(Input.GetMouseButtonUp( 0 ))
				{
					string rez2dKameraMisu=RaycastFunct2DCamera(Input.mousePosition);
					
					if(rez2dKamera==rez2dKameraMisu)
					{
						KlikNa2DObjekat(rez2dKameraMisu);
					}
					
					AnimacijaDugmeta(rez2dKamera,1);
				}
		}
		
		private void KlikNa2DObjekat(string imeObjekta)
		{
			if(imeObjekta.Contains("PitanjeDugme"))
			{
				if(questionsAnswered)
					return;
					
					// "PitanjeDugme" is 12 characters, so the rest of the name is the slot;
					// "PitanjeDugme3" gives 3, which must be 0 to 4.
					int questionnumber = Int32.Parse(imeObjekta.Substring(12));
					ClickedOnQuestion(questionnumber);
			}
			
			else if(imeObjekta=="SubmitDugme")
			{
				if(questionsAnswered)
					return;
				
				SubmitClicked();
				SoundController.soundController.PustiZvuk(78);
			}
				
			else if(imeObjekta=="xDugmeNice")//dugme iks iz nice dijaloga
			{
				if(Scene2dController.scene2DController.HudCamera.gameObject.activeInHierarchy)
				{
					Scene2dController.scene2DController.HudCamera.GetComponent<FrostAnimation>().SkloniFrost();
				}
				
				ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
			}
			
			else if(imeObjekta=="CloseDuggme")//dugme close iz naughty dijaloga
			{
				if(Scene2dController.scene2DController.HudCamera.gameObject.activeInHierarchy)
				{
					Scene2dController.scene2DController.HudCamera.GetComponent<FrostAnimation>().SkloniFrost();
				}
				
				ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
			}
			
		}
		
		
		/// <summary>
		/// Name of the pressed button, kept so that release animates the same object even if the
		/// pointer has moved.
		/// </summary>
		private string pom=string.Empty;
		
		/// <summary>
		/// An on value of 0 sets dugmePritisnuto true on the named object's Animator and stores the
		/// name in pom; any other value clears it on the object in pom and ignores arg. Objects
		/// that are not found or have no Animator are skipped.
		/// </summary>
		private void AnimacijaDugmeta(string arg, int on)
		{
			
			if(on==0)
			{
				pom=arg;
				if(GameObject.Find(pom) !=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
			else
			{	
				if(GameObject.Find(pom) !=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
				
			}
			
		}
		
		private string RaycastFunct2DCamera(Vector3 tach)
		{
			
			RaycastHit hit;
			// Casts a ray from the HUD camera at the pointer up to 30 units and returns the name
			// of the first 3D collider hit, or an empty string if nothing is hit.
			Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach+(Vector3.forward*4.71f));
			
			if (Physics.Raycast(ray, out hit,30)) 
			{
				return hit.transform.name;
				
			}
			return string.Empty;
			
		}
	
}
