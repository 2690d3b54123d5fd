/*
 * Manages a scrollable wish list. Rows are instantiated under wishHolder and named by their
 * 1-based position, and the row buttons find them again by parsing that name. Start restores rows
 * from PlayerPrefs, and OnDisable writes the count and texts back. While isEditing is set, adding,
 * deleting and starting another edit do nothing until EditWishFinished runs. Clicks on the send
 * and close buttons come through Update's raycast, which acts only when press and release hit the
 * same object.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class WishListController : MonoBehaviour 
{
	private string rez2dKamera;

	public InputField wishInputField;
	public InputField editWishInputField;
	/// <summary>
	/// Kept equal to wishHolder's child count; it supplies the next row's name and order number.
	/// </summary>
	private int numberOfWishes=0;
	
	public GameObject wishFieldPrefab;
	public Transform wishHolder;
	
	public ScrollRect scrollRectTransform;
	
	private SetWish currentWish;
	
	private bool isEditing =false;
	
	public GameObject addSve;
	public GameObject editSve;
	
	public GameObject sentDijalog;
	
	public GameObject blockCanvas;
	
	/// <summary>
	/// Content width, replaced in Start by the content's own width.
	/// </summary>
	private int sizeX=500;
	
	public void AddButtonClicked()
	{
		if(isEditing)
		{
			return;
		}
		
		//dodaj novu zelju u listu
		if(wishInputField.text.Length>0)
		{
			CreateNewWish(wishInputField.text);
			wishInputField.text=string.Empty;
		}
		
		// Plays whether or not a wish was added, so an empty field still clicks.
		SoundController.soundController.PustiZvuk(78);
	}
	
	private void CreateNewWish(string text)
	{	
		if(MisijeGlavnaKontrola.kontrolaMisija!=null)
		{
			// Reported for every created wish, including those restored in Start.
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(74,1,74);	
		}
		
		numberOfWishes++;
		
		GameObject newWish= GameObject.Instantiate(wishFieldPrefab) as GameObject;
		newWish.GetComponent<SetWish>().SetWishText(text);
		newWish.GetComponent<SetWish>().SetOrderNumber(numberOfWishes);
		
		// Setting parent keeps the world scale, so localScale is reset to 1 afterwards.
		newWish.transform.parent=wishHolder;
		newWish.name=numberOfWishes.ToString();
		newWish.transform.localScale=new Vector3(1f,1f,1f);
		
		
		// Content height is 80 per wish above five and 400 otherwise; 7 wishes give 560.
		if(numberOfWishes>5)
		{
			scrollRectTransform.content.sizeDelta = new Vector2(sizeX,80*numberOfWishes);
		}
		else
		{
			scrollRectTransform.content.sizeDelta = new Vector2(sizeX,400);
		}
	}
	
	public void DeleteWishClicked(string child)
	{
		if(isEditing)
		{
			return;
		}
		
		// Row name "1" is child 0.
		int childNumber=int.Parse(child)-1;
		
		GameObject ObjektZadatak=wishHolder.GetChild(childNumber).gameObject;
		// Destroy takes effect at the end of the frame, so the row is detached first; otherwise
		// RefreshNames would still count it. Example: deleting "2" of three rows leaves rows
		// renamed "1" and "2".
		ObjektZadatak.transform.parent =null;
		GameObject.Destroy(ObjektZadatak);
		RefreshNames();
		numberOfWishes--;
	
		if(numberOfWishes>5)
		{
			scrollRectTransform.content.sizeDelta = new Vector2(sizeX,80*numberOfWishes);
		}
		else
		{
			scrollRectTransform.content.sizeDelta = new Vector2(sizeX,400);
		}
		
		SoundController.soundController.PustiZvuk(75);
	}
	
	private void RefreshNames()
	{
		for(int i=0; i<wishHolder.childCount; i++)
		{
			wishHolder.GetChild(i).name=(i+1).ToString();
			wishHolder.GetChild(i).GetComponent<SetWish>().SetOrderNumber(i+1);
		}
	}
	
	private int currentChildEdit =-1;
	
	public void EditWishClicked(string child)
	{
		if(isEditing)
		{
			return;
		}
		
		isEditing=true;
		
		currentChildEdit=int.Parse(child)-1;
		currentWish=wishHolder.GetChild(currentChildEdit).GetComponent<SetWish>();
		currentWish.StartedEditing();
		
		editWishInputField.text=currentWish.ReturnWishText();
		
		addSve.SetActive(false);
		editSve.SetActive(true);
	}
	
	/// <summary>
	/// Copies the edit field's text into the row on each change, so the row updates as the user
	/// types.
	/// </summary>
	public void EditWishChanged(string text)
	{
		currentWish.SetWishText(editWishInputField.text);
	}
	
	public void EditWishFinished()
	{
		addSve.SetActive(true);
		editSve.SetActive(false);
		
		currentWish.EditingEnded();
		
		isEditing=false;
	}

	void Start () 
	{
		sizeX = (int)scrollRectTransform.content.sizeDelta.x;
		
		
		// Each saved wish is read from the key "WishText"+i, defaulting to "Wish".
		int zelje = PlayerPrefs.GetInt("numberOfWishes",0);
		Debug.Log("ucitava zelje: "+zelje);
		
		if(zelje>0)
		{
			for(int i =0; i<zelje; i++)
			{
				CreateNewWish(PlayerPrefs.GetString("WishText"+i.ToString(),"Wish"));
			}
		}
	}
	
	void Update () 
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Scene2dController.scene2DController.HudCamera.gameObject.activeInHierarchy)
			{
				Scene2dController.scene2DController.HudCamera.GetComponent<FrostAnimation>().SkloniFrost();
			}
			
			ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
		}
		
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
	
	void OnEnable()
	{
		sentDijalog.SetActive(false);
		
		blockCanvas.SetActive(false);
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
		{
				if(imeObjekta=="SendWishDugme")
				{
					// Sending needs at least one wish; the dialog and blockCanvas are shown
					// together and hidden by xDugmeSend or the next OnEnable.
					if(numberOfWishes>0)
					{
						if(Scene2dController.scene2DController.HudCamera.gameObject.activeInHierarchy)
						{
							Scene2dController.scene2DController.HudCamera.GetComponent<FrostAnimation>().PrikaziFrost();
						}
						
						sentDijalog.SetActive(true);
						blockCanvas.SetActive(true);
						
						SoundController.soundController.PustiZvuk(78);
						
					}
				}
			
				else if(imeObjekta=="xDugmeSend")//dugme iks iz ssent dijaloga
				{
					if(Scene2dController.scene2DController.HudCamera.gameObject.activeInHierarchy)
					{
						Scene2dController.scene2DController.HudCamera.GetComponent<FrostAnimation>().SkloniFrost();
					}
					
					sentDijalog.SetActive(false);
					blockCanvas.SetActive(false);
					
					SoundController.soundController.PustiZvuk(0);
					
				}
				
				else if(imeObjekta=="CloseDuggme")//dugme close iz dijaloga
				{
					if(Scene2dController.scene2DController.HudCamera.gameObject.activeInHierarchy)
					{
						Scene2dController.scene2DController.HudCamera.GetComponent<FrostAnimation>().SkloniFrost();
					}
					
					ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
					
					SoundController.soundController.PustiZvuk(0);
				}
			
		}
		
	void OnDisable()
	{
		PlayerPrefs.SetInt("numberOfWishes", numberOfWishes);
		Debug.Log("cuva zelje: "+numberOfWishes);
		// Writes the texts in child order under the keys Start reads; keys left from an earlier,
		// longer list are not read past the saved count.
		for(int i=0; i<wishHolder.childCount; i++)
		{
			string write =wishHolder.GetChild(i).GetComponent<SetWish>().ReturnWishText();
			PlayerPrefs.SetString("WishText"+i.ToString(), write);
		}
	}
	
	
		private string pom=string.Empty;
		
		/// <summary>
		/// An on value of 0 presses the hit button; any other value releases the one stored at
		/// press.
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
			// Returns the name of the first 3D collider within 30 units under the pointer, or an
			// empty string.
			Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach+(Vector3.forward*4.71f));
			
			if (Physics.Raycast(ray, out hit,30)) 
			{
				return hit.transform.name;
				
			}
			return string.Empty;
			
		}
}
