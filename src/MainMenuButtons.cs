/*
 * Runs the main menu buttons. Start restores normal time, sets the skybox and, on first run, saves
 * one unlocked level. The play button shows a loading screen and switches to car selection after
 * two seconds. The rate and more-apps buttons open links supplied by AdNetwork.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;

public class MainMenuButtons : MonoBehaviour {
	public GameObject LoadigScreen;
	public AudioClip ButtonClickSound;
	public Material Cloudy;
	
	private AudioSource audio;
	
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;

		RenderSettings.skybox = Cloudy;

		audio = GetComponent<AudioSource>();
		// Creates the key only if it is absent, so existing progress is never lowered.
		if (!PlayerPrefs.HasKey ("UnlockedLevels"))
		{
			PlayerPrefs.SetInt("UnlockedLevels",1);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void PlayButton()
	{
		audio.PlayOneShot (ButtonClickSound);
		LoadigScreen.SetActive (true);
		StartCoroutine (wait ());
	
	}
	public void RateUs()
	{
		
		audio.PlayOneShot(ButtonClickSound);
		Application.OpenURL(AdNetwork.rateUsLink());
	
	}
	public void MoreApps()
	{
	
		audio.PlayOneShot(ButtonClickSound);
		Application.OpenURL(AdNetwork.moreAppsLink());
	}
	IEnumerator wait()
	{
		yield return new WaitForSeconds (2);
		
		Application.LoadLevel("CarSelection");
	}

}
