/*
 * Runs the level select screen. It reads unlock progress from PlayerPrefs, hides the locks and
 * enables the buttons for unlocked levels. Each level handler checks "UnlockedLevels" again, then
 * stores the choice in both PlayerPrefs "SelectedLevel" and StaticVariables.LevelCounter. It then
 * shows the loading image and loads the "Levels" scene, where MainScript reads these values.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System.Collections;

public class LevelSelection : MonoBehaviour {
	public GameObject[] LevelButtons;

	public GameObject[] Locks;
	
	private int unlockedLevels;
	
	public GameObject loadingIMG;

	public AudioClip ButtonClickSound;
	private AudioSource audio;


	void Start () {
		AdNetwork.showChartboost ();

		// The gameplay scene sets timeScale to 0 while a pause or result panel is shown. Leaving
		// through one of those panels would otherwise arrive here with time still frozen.
		Time.timeScale = 1;
		audio = GetComponent<AudioSource> ();
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");

		// GetInt returns 0 for a missing key. A first launch is therefore treated as one unlocked
		// level, and that value is saved.
		if (UnlockedLevels == 0) {
			UnlockedLevels = 1;
			PlayerPrefs.SetInt ("UnlockedLevels", UnlockedLevels);
		}
		
		// Locks needs at least UnlockedLevels entries; lock i covers level i+1.
		for (int i = 0; i < UnlockedLevels; i++)
		{
			if(i< UnlockedLevels )
			Locks[i].SetActive(false);
		}

		// MaxLevels is 10, so LevelButtons needs at least ten entries. Disabling the Button
		// component stops clicks while leaving the button visible.
		for(int i=0;i<StaticVariables.MaxLevels;i++)
		{
			if(i < UnlockedLevels )
			{
				LevelButtons[i].GetComponent<Button>().enabled = true;
			}
			else
			{
				LevelButtons[i].GetComponent<Button>().enabled = false;
			}
			
		}
	}

	IEnumerator Loading()
	{
		// Yields once before the synchronous scene load, giving the loading image that the caller
		// just activated a chance to appear.
		yield return new WaitForSeconds (0);
		Application.LoadLevel("Levels");
	}

	/// <summary>
	/// Every level handler follows this pattern, differing only in the level number it requires and
	/// stores. A locked level returns before anything is saved or loaded.
	/// </summary>
	public void LevelOne()
	{
		audio.PlayOneShot (ButtonClickSound);
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		
		if (UnlockedLevels <1)
		{
			return;
		}
		
		PlayerPrefs.SetInt ("SelectedLevel", 1);
		StaticVariables.LevelCounter = 1;
		loadingIMG.SetActive (true);
		StartCoroutine (Loading ());
	}

	public void LevelTwo()
	{
		audio.PlayOneShot (ButtonClickSound);
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		
		if (UnlockedLevels < 2)
		{
			return;
		}
		
		PlayerPrefs.SetInt ("SelectedLevel", 2);
		StaticVariables.LevelCounter = 2;
		loadingIMG.SetActive (true);
		StartCoroutine (Loading ());
	}

	public void LevelThree()
	{
	
		// Unlike most handlers, LevelThree and LevelFour play the click sound only after the
		// unlock check passes.
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		
		if (UnlockedLevels < 3)
		{
			return;
		}
		audio.PlayOneShot (ButtonClickSound);
		PlayerPrefs.SetInt ("SelectedLevel", 3);
		StaticVariables.LevelCounter = 3;
		loadingIMG.SetActive (true);
		StartCoroutine (Loading ());
	
		
	
		
	}

	public void LevelFour()
	{
	
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		
		if (UnlockedLevels < 4) {
			return;
		}
		audio.PlayOneShot (ButtonClickSound);
		PlayerPrefs.SetInt ("SelectedLevel", 4);
		StaticVariables.LevelCounter = 4;
		loadingIMG.SetActive (true);
		StartCoroutine (Loading ());
		
	
	}

	public void LevelFive()
	{
		audio.PlayOneShot (ButtonClickSound);
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		
		if (UnlockedLevels < 5) {
			return;
		}
		
		PlayerPrefs.SetInt ("SelectedLevel", 5);
		StaticVariables.LevelCounter = 5;
		loadingIMG.SetActive (true);
		StartCoroutine (Loading ());
	}
	public void LevelSix()
	{
		audio.PlayOneShot (ButtonClickSound);
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		
		if (UnlockedLevels < 6) {
			return;
		}
		
		PlayerPrefs.SetInt ("SelectedLevel", 6);
		StaticVariables.LevelCounter = 6;
		loadingIMG.SetActive (true);
		StartCoroutine (Loading ());
	}
	public void LevelSeven()
	{
		audio.PlayOneShot (ButtonClickSound);
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		
		if (UnlockedLevels < 7) {
			return;
		}
		
		PlayerPrefs.SetInt ("SelectedLevel", 7);
		StaticVariables.LevelCounter = 7;
		loadingIMG.SetActive (true);
		StartCoroutine (Loading ());
	}
	public void LevelEight()
	{
		audio.PlayOneShot (ButtonClickSound);
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		
		if (UnlockedLevels < 8) {
			return;
		}
		
		PlayerPrefs.SetInt ("SelectedLevel", 8);
		StaticVariables.LevelCounter = 8;
		loadingIMG.SetActive (true);
		StartCoroutine (Loading ());
		
	}

	public void  LevelNine()
	{
		audio.PlayOneShot (ButtonClickSound);
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		
		if (UnlockedLevels < 9) {
			return;
		}
		
		PlayerPrefs.SetInt ("SelectedLevel", 9);
		StaticVariables.LevelCounter = 9;
		loadingIMG.SetActive (true);
		StartCoroutine (Loading ());
	}

	public void  LevelTen()
	{
		audio.PlayOneShot (ButtonClickSound);
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		
		if (UnlockedLevels < 10) {
			return;
		}
		
		PlayerPrefs.SetInt ("SelectedLevel", 10);
		StaticVariables.LevelCounter = 10;
		loadingIMG.SetActive (true);
		StartCoroutine (Loading ());
	}

	/// <summary>
	/// Returns to the car selection scene without changing any saved level data.
	/// </summary>
	public void backbtnfun()
	{
		audio.PlayOneShot (ButtonClickSound);
		Application.LoadLevel ("CarSelection");	
	}
}
