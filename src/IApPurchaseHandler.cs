/*
 * Handles successful purchases raised by IAPPlugin's event: the remove-ads product saves a
 * PlayerPrefs flag, destroys the banner and hides the remove-ads buttons, while the bullets
 * product saves its flag, hides its buy button and notifies the gameplay script.
 */
using System;
using UnityEngine;

public class IApPurchaseHandler : MonoBehaviour {
	public GameObject UnlimitedBullets_Button;
	public GamePlayScript gamePlayScript;
	public GameObject removeAd_MM_Button, removeAd_GO_Button;
	void Awake () {
		IAPPlugin.onPurchaseSuccessfullEvent+=onSuccess;
	}
	public void onSuccess(String skuId){
		Debug.Log("PurchaseHandler.onSuccess: "+skuId);
		if (skuId == "com.example.police.rescue.removeads") {
			// remove ads
			PlayerPrefs.SetInt (MoPubAds._RemoveAdString, 1);
			PlayerPrefs.Save ();
			MoPubAds.destroyBanner ();
			PerformRemoveAds ();
       }
		if (skuId == "com.example.police.rescue.bullets") {
			// unlimited bullets
			Debug.Log("bullets purshaed");
			PlayerPrefs.SetInt ("unlimitedbullets", 1);
			UnlimitedBullets_Button.SetActive (false);
			// The gameplay script may be unassigned, so it is only notified when present.
			if (gamePlayScript != null) {
				gamePlayScript.Set_UnLimited_Bullets ();
			}
	   }

	}
	/// <summary>
	/// Each button is optional, so a scene can assign either one, both or neither.
	/// </summary>
	public void PerformRemoveAds(){
		
		if (removeAd_MM_Button != null) {
			removeAd_MM_Button.SetActive (false);
		}
		if (removeAd_GO_Button != null) {
			removeAd_GO_Button.SetActive (false);
		}

	}

}
