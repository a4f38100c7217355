/*
 * When a Vehicle-tagged collider enters this trigger, hides the controls and buttons and stops
 * camera following, then after three seconds shows the fail object and an interstitial ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaterScript : MonoBehaviour {
	public GameObject ObjFail;
	public GameObject controls;
	public GameObject buttons;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Vehicle") {
			this.controls.SetActive (false);
			this.buttons.SetActive (false);
			// Needs a MainCamera-tagged object with a SmoothFollowCS component.
			GameObject.FindWithTag ("MainCamera").GetComponent<SmoothFollowCS>().enabled = false;
			StartCoroutine (fail ());
		}
	}
	IEnumerator fail(){
		yield return new WaitForSeconds (3);
		ObjFail.SetActive (true);
		AdMob.showInterstitial ();
	}
}
