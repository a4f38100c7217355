/*
 * Controls a level in the gameplay scene. Awake activates the chosen car, and Start clears shared
 * state before InitializeLevel applies the settings for the current level. Each frame, Update
 * pauses or resumes the game depending on whether any overlay panel is visible. It also runs the
 * countdown, ends levels 6 and 7 by checkpoint count and fails the level when time runs out.
 * WinAnimPlay and FailAnimPlay are also called from Gameplay. The oneTime flag is shared by the
 * win path and the timeout path, so whichever fires first stops the other from scheduling its
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScript : MonoBehaviour {

	public Transform[] Positions;

	public int LevelCounter;
	
	public GameObject[] Objectives;
	public GameObject[] Vechicle;
	public GameObject CanvasButtons;
	public GameObject ObjFail;
	public GameObject ObjSuccess;
	public GameObject Objective;
	public GameObject PauseScreen;
	public GameObject controls;
	/// <summary>
	/// Refreshed every Update, so cars activated later are also paused and resumed.
	/// </summary>
	GameObject[] Cars;
	AudioScript mAudioScript;
	public Text TimeText;
	public Text ObjText;
	float targetTime;
	public int NoOfCheckPost;
	bool oneTime = true;
	
	void Awake()
	{
		// CarId is 1-based. Awake runs before any Start, so the chosen car is already active when
		// Start searches for the "Vehicle" tag.
		Vechicle [StaticVariables.CarId - 1].SetActive (true);
	}

	// Use this for initialization
	void Start () {
		
		Time.timeScale = 1;
		// reset must run before InitializeLevel, because reset zeroes Target and InitializeLevel
		// then sets it.
		StaticVariables.reset(); // Reset all

		InitializeLevel ();


		Cars = GameObject.FindGameObjectsWithTag ("Vehicle");
		mAudioScript  =
			GameObject.Find ("Main Camera").GetComponent<AudioScript>();

	}
	
	void InitializeLevel()
	{
		// Only the objective for the current level stays active; for example, level 4 keeps
		// Objectives[3].
		for(int i = 0; i<Objectives.Length;i++)
		{
			if(i == StaticVariables.LevelCounter - 1)
			{
				Objectives[i].SetActive(true);
			}
			else
			{
				Objectives[i].SetActive(false);
			}
		}

		// The car is moved only when Positions has an entry for this level. Otherwise it keeps its
		// scene position.
		for(int i=0;i<Positions.Length;i++)
		{
			if(i == StaticVariables.LevelCounter - 1)
			{
				Vechicle[StaticVariables.CarId - 1 ].transform.position = Positions[i].transform.position;
				Vechicle[StaticVariables.CarId - 1].transform.rotation = Positions[i].transform.rotation;
			}
			
		}

		// NoOfCheckPost is the ParkingCounter value that ends levels 6 and 7, and Target is the
		// total shown in Gameplay's counter text. A level outside 1..10 leaves targetTime at 0, so
		// Update reports a timeout on its first frame.
		if(StaticVariables.LevelCounter == 1)
		{
			NoOfCheckPost = 3;
			StaticVariables.Target = 2;
			targetTime = 120f;
			ObjText.text = "Collect 2 CheckPoints and park the car";
		}
		if(StaticVariables.LevelCounter == 2)
		{
			NoOfCheckPost = 5;
			StaticVariables.Target = 4;
			targetTime = 200f;
			ObjText.text = "Collect 4 CheckPoints and park the car";
		}
		if(StaticVariables.LevelCounter == 3)
		{
			NoOfCheckPost = 6;
			StaticVariables.Target = 5;

			targetTime = 180f;
			ObjText.text = "Collect 5 CheckPoints and park the car";
		}
		if(StaticVariables.LevelCounter == 4)
		{
			NoOfCheckPost = 7;
			StaticVariables.Target = 6;
			targetTime = 250f;
			ObjText.text = "Collect 6 CheckPoints and park the car";
		}
		if(StaticVariables.LevelCounter == 5)
		{
			NoOfCheckPost = 7;
			StaticVariables.Target = 6;
			targetTime = 380f;
			ObjText.text = "Collect 6 CheckPoints and park the car";
		}
		if(StaticVariables.LevelCounter == 6)
		{
			NoOfCheckPost = 8;
			StaticVariables.Target = 8;
			targetTime = 300f;
			ObjText.text = "Collect 8 CheckPoints";
		}
		if(StaticVariables.LevelCounter == 7)
		{
			NoOfCheckPost = 8;
			StaticVariables.Target = 8;
			targetTime = 300f;
			ObjText.text = "Collect 8 CheckPoints";
		}
		if(StaticVariables.LevelCounter == 8)
		{
			NoOfCheckPost = 2;
			StaticVariables.Target = 1;
			targetTime = 100f;
			ObjText.text = "Collect 1 CheckPoints and park the car";
		}
		if(StaticVariables.LevelCounter == 9)
		{
			NoOfCheckPost = 11;
			StaticVariables.Target = 11;
			targetTime = 120f;
			ObjText.text = "Collect 11 CheckPoints and park the car";
		}
		if(StaticVariables.LevelCounter == 10)
		{
			NoOfCheckPost = 11;
			StaticVariables.Target = 11;
			targetTime = 150f;
			ObjText.text = "Collect 13 CheckPoints and park the car";
		}


		
	}

	
	// Update is called once per frame
	void Update () {
		Cars = GameObject.FindGameObjectsWithTag ("Vehicle");
		
		// If any overlay is visible, the game is frozen: timeScale becomes 0, the controls are
		// hidden and the car sounds are muted.
		if(ObjSuccess.activeInHierarchy || PauseScreen.activeInHierarchy || ObjFail.activeInHierarchy || Objective.activeInHierarchy)
		
			{
				StaticVariables.ExitNow = true;
				CanvasButtons.SetActive(false);
				controls.SetActive(false);
				Time.timeScale = 0;
				
				foreach (GameObject item in Cars)
				{
					if(item.activeInHierarchy)
					{
						item.GetComponent<AudioSource>().enabled = false;
					}
				}
			}
			
			else if(!ObjSuccess.activeInHierarchy || !PauseScreen.activeInHierarchy|| !ObjFail.activeInHierarchy|| !Objective.activeInHierarchy)
			{
				StaticVariables.ExitNow = false;
				CanvasButtons.SetActive(true);
				controls.SetActive(true);
				Time.timeScale = 1;
				
				foreach (GameObject item in Cars)
				{
					if(item.activeInHierarchy)
					{
						item.GetComponent<AudioSource>().enabled = true;
					}
				}
			}
		
		
		// The timer runs only while no overlay is visible.
		if(!PauseScreen.activeInHierarchy && !Objective.activeInHierarchy && !ObjSuccess.activeInHierarchy && !ObjFail.activeInHierarchy)
		{
			targetTime -= Time.deltaTime;
		}

		// ToTimerText truncates the seconds; for example, 125.7 is shown as "02:05".
		TimeText.text = ToTimerText(targetTime);
		
		// Clamping keeps the timer from going further below zero, so the timeout check below sees
		// 0.
		if(targetTime <= 0)
		{
			targetTime = 0;
		}
	


		// Levels 6 and 7 are won when ParkingCounter reaches NoOfCheckPost, which is 8 for both.
		// The return skips the timeout check for that frame. Invoke repeats each frame while the
		// condition holds, but WinAnimPlay's oneTime flag allows only one popup.
		if( StaticVariables.ParkingCounter >= NoOfCheckPost)
		{
			if(StaticVariables.LevelCounter ==6 || StaticVariables.LevelCounter ==7 )
			{
				StaticVariables.Speed =0;
				int nextlevel = PlayerPrefs.GetInt("SelectedLevel")+1;
				int unlockedlevels = PlayerPrefs.GetInt("UnlockedLevels");
				
				// The unlock value only ever increases, up to Objectives.Length. Winning level 3
				// with 3 unlocked raises it to 4, while replaying level 1 with 5 unlocked leaves
				// it at 5.
				if(nextlevel <= Objectives.Length && unlockedlevels < nextlevel)
				{
					PlayerPrefs.SetInt("UnlockedLevels",nextlevel);
				}		
				
				Invoke("WinAnimPlay",0.2f);
				return;
			}
			
		}
		
		if(targetTime <= 0)
		{
			
			StaticVariables.ExitNow = true;
			
			// Update keeps reaching this point after a timeout. oneTime schedules the fail only
			// once and also blocks a later win popup.
			if(oneTime)
			{
				oneTime= false;
				Invoke("FailAnimPlay",1);
			}
			
		}
		
	}
	

	public void WinAnimPlay()
	{
		StaticVariables.LevelEnd = true;
		int nextlevel = PlayerPrefs.GetInt("SelectedLevel")+1;
		int unlockedlevels = PlayerPrefs.GetInt("UnlockedLevels");

		if(nextlevel <= Objectives.Length && unlockedlevels < nextlevel)
		{
			PlayerPrefs.SetInt("UnlockedLevels",nextlevel);

		}		

		if(oneTime)
		{
			oneTime= false;
			// The success panel appears one second later, after an interstitial ad request.
			Invoke("WaitObjSuccess",1);
		}
		
	}
	public void FailAnimPlay()
	{
		// The fail panel appears 0.5 seconds later. On the timeout path this comes on top of the
		// earlier one-second delay, for 1.5 seconds in total.
		Invoke("WaitForFail",0.5f);
	}
	void WaitObjSuccess()
	{
		AdMob.showInterstitial ();
		ObjSuccess.SetActive(true);
	}
	void WaitForFail()
	{
		AdMob.showInterstitial ();
		ObjFail.SetActive(true);
	}
	
	string ToTimerText(float seconds)
	{
		int tempSeconds = (int)(seconds) % 60;
		int tempMinute = (int)(seconds) / 60;
		
		return ToDualDigit(tempMinute)+":"+ToDualDigit(tempSeconds);
	}
	/// <summary>
	/// For example, 90 becomes "01Min, 30Sec" and 120 becomes "02Minutes".
	/// </summary>
	string ToMinutesSeconds(float seconds)
	{
		int tempSeconds = (int)(seconds) % 60;
		int tempMinute = (int)(seconds) / 60;
		
		if(ToDualDigit(tempSeconds) != "00")
		{
			return ToDualDigit(tempMinute)+"Min, "+ToDualDigit(tempSeconds)+"Sec";
		}
		else
		{
			return ToDualDigit(tempMinute)+"Minutes";
		}
	}
	/// <summary>
	/// Pads values from 0 to 9 to two digits, so 7 becomes "07".
	/// </summary>
	string ToDualDigit(int value)
	{
		if(value < 10)
		{
			return "0" + value;
		}
		else
		{
			return "" + value;
		}
	}
	
	public void nextlevel()
	{
		Application.LoadLevel ("LevelSelection");			


	}
	public void OkButton()
	{
		Objective.SetActive (false);
	}
	public void HomeButton()
	{
		Application.LoadLevel ("MainMenuScene");
	}
	public void Restart()
	{
		// Reloading the current scene runs Start again, which resets the shared state and the
		// timer.
		Application.LoadLevel (Application.loadedLevel);	
	}
	public void PauseButton()
	{
		AdNetwork.showChartboost ();
		PauseScreen.SetActive (true);
	}
	public void resume()
	{
		PauseScreen.SetActive (false);
	}
	public void camviewone()
	{
				// Cycles through 0, 1 and 2, which SmoothFollowCS maps to the "Pivot", "Pivot1"
				// and "Pivot2" targets.
				StaticVariables.camviewcount ++;
				if (StaticVariables.camviewcount == 3) {
						StaticVariables.camviewcount = 0;
				}
	}
}
