/*
 * Hides the first child for 0.2 seconds after a random delay under one second, then restarts
 * itself, repeating while the object stays enabled.
 */
using UnityEngine;
using System.Collections;

public class LightFlickering : MonoBehaviour {

	void OnEnable()
	{
		
		StartCoroutine(StartLightFlickering());
	}

	void Update () {
		
	}

	IEnumerator StartLightFlickering()
	{
		yield return new WaitForSeconds(Random.value);
		transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		transform.GetChild(0).gameObject.SetActive(true);

		StartCoroutine(StartLightFlickering());
	}
}
