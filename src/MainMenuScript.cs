/*
 * Runs the main menu. Awake seeds the saved money and unlocked level. Start chooses between the
 * menu view and level select, using a global flag, and shows the objective for the highest
 * unlocked level. OnEnable starts a short delayed coroutine that lets Update fill the objective
 * bar frame by frame, then reveal the objective text and the Next button. Escape opens an exit
 * dialog and tries to show an interstitial ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;


public class MainMenuScript : MonoBehaviour {

	public Camera mainMenu_Camera;
	public GameObject LS_UI, MM_UI, objectToDisable;
	public GameObject ExitDialogue;
	public GameObject removeads_Button;

	public AudioSource audionSource;
	public Image objectiveBar;
	public Text mainMenuObjective_Text;
	public GameObject objectiveNext_Button;
	string[] shortObjective = new string[]{"Get PassCode and Rescue Hostages", "Pin A Lock and Rescue Civilians", "Clear Meeting Room" , 
		"Clear Main Hall","Defuse C4 Bombs in Basement","Save Hostages on first floor", "Rescue Civilians", "Transfer Encrypted Data from Computer",
		"Get Passcode and Private Data","Diffuse Bomb and Kill All the Terrorists"};
	bool playObjectiveAnimation;

	int unlockLevelNumber;
		void OnEnable()
	{
		objectToDisable.SetActive (true);
		StartCoroutine(ObjectiveBar_Animation());

	}
	void OnDisable()
	{
		objectToDisable.SetActive (false);
		
	}
	void Awake()
	{
		// A stored 0, or no key at all, counts as unset, so a fresh install starts with 500.
		if (PlayerPrefs.GetInt ("pricemoney", 0) == 0)
		{
			PlayerPrefs.SetInt ("pricemoney", 500);
		}
		// Keeps the level at 1 or more so the objective lookup in Start never uses a negative
		// index.
		if (PlayerPrefs.GetInt ("unlocklevel") <= 0)
		{
			PlayerPrefs.SetInt ("unlocklevel", 1);
		}
		unlockLevelNumber = PlayerPrefs.GetInt ("unlocklevel");
	}


	void Start () 
	{
		ExitDialogue.SetActive (false);
	
		if(!GameConstants.goToHome)
		{
			mainMenu_Camera.enabled = false;
			
			LS_UI.SetActive(true);
			MM_UI.SetActive(false);
			// Disables the MainMenuScript on the camera's object; if that is this component, its
			// Update stops and OnDisable hides objectToDisable.
			mainMenu_Camera.transform.GetComponent<MainMenuScript>().enabled=false;
		}

		if (PlayerPrefs.GetInt(ConsoliAds._RemoveAdPrefs) == 1) 
		{
			removeads_Button.SetActive(false);
		}

		
		// Level n shows entry n-1, so level 3 shows "Clear Meeting Room"; the ten entries cover
		// levels 1 to 10.
		mainMenuObjective_Text.text = shortObjective[unlockLevelNumber-1];

		ConsoliAds.Instance.ShowBanner (0);
		print ("showing banner");

	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			audionSource.Play();
			ExitDialogue.SetActive (true);
			// Any exception from the ad call is caught, so the exit dialog still opens.
			try
			{
				ConsoliAds.Instance.ShowInterstitial(0);
			}catch
			{
				print ("ad is not shown for some reason..");
			}
		}

		if (playObjectiveAnimation) 
		{
			// At 0.08 per frame, an empty bar passes 1 on the 13th frame (12 × 0.08 = 0.96).
			objectiveBar.fillAmount+=0.08f;
			if (objectiveBar.fillAmount>= 1) 
			{
				mainMenuObjective_Text.gameObject.SetActive (true);
				objectiveNext_Button.SetActive (true);
				playObjectiveAnimation = false;

			}
		}
	}
	
	IEnumerator ObjectiveBar_Animation()
	{
		yield return new WaitForSeconds (0.4f);
		playObjectiveAnimation = true;
	}

	public void Next_Button_OnClick()
	{
		audionSource.Play ();
		mainMenuObjective_Text.gameObject.SetActive (false);
		objectiveNext_Button.SetActive (false);
		// Emptying the bar lets the fill animation run again the next time OnEnable starts it.
		objectiveBar.fillAmount = 0;


		mainMenu_Camera.enabled = false;
		LS_UI.SetActive (true);
		MM_UI.SetActive (false);
		mainMenu_Camera.transform.GetComponent<MainMenuScript>().enabled=false;
	}
	
	
	public void MoreApps_Button_OnClick()
	{
		audionSource.Play();
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}

	public void Exit_No_OnClick()
	{
		audionSource.Play();
		ExitDialogue.SetActive(false);
	}

	public void Exit_Yes_OnClick()
	{
		audionSource.Play();
		Application.Quit();
	}
	public void GameLin(string URL)
	{
		Application.OpenURL(URL);
	}


	

    
}
