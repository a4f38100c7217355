using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdNetwork.loadAdNetwork ();
		StartCoroutine (wait ());
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator wait()
	{
	
		// Holds the splash scene for three seconds, then opens the main menu.
		yield return new WaitForSeconds(3);
		Application.LoadLevel("MainMenuScene");
	
		
	}
}
