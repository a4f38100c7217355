/*
 * Tracks the player's progress through a level and reports the result to MainScript. Start must
 * run after StaticVariables.LevelCounter is set, because it uses that value to pick the current
 * level's ParkingActivation from MainScript.Objectives. Triggers tagged "Park" advance the shared
 * counters in StaticVariables, which ParkingActivation and MainScript read every frame. Update
 * polls the four shared zone flags and the health bar, then calls MainScript's win or fail
 * handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gameplay : MonoBehaviour {
	public MainScript _mainscript;
	public string objec;
	/// <summary>
	/// Counts down only while this object stays inside a trigger tagged objec, and is not reset
	/// here. Time spent across separate visits therefore adds up until it reaches zero.
	/// </summary>
	public float timeLeft;

	public GameObject parkingcarcam;

	public ParkingActivation parkingshow;

	public Image healthfilling;

	public Text counttext;

	void Start()
	{
	
		// Objectives is indexed by level minus one, so LevelCounter 3 selects Objectives[2]. The
		// level must lie between 1 and Objectives.Length.
		parkingshow = _mainscript.Objectives [StaticVariables.LevelCounter - 1].GetComponent<ParkingActivation> ();
		counttext.text = "" + StaticVariables.Count + "/" + StaticVariables.Target;

	}
	void Update()
	{
		// All four flags must be true in the same frame. While they stay true, the win call
		// repeats every frame, and MainScript's oneTime flag keeps its success popup from being
		// scheduled again.
		if(StaticVariables.one && StaticVariables.two && StaticVariables.three && StaticVariables.four)
		{
			GetComponent<Rigidbody> ().isKinematic=true;
			_mainscript.WinAnimPlay();
		}
			// An exact comparison works here because Image.fillAmount clamps to the 0..1 range.
			// Subtracting past empty therefore leaves exactly 0.
			if(healthfilling.fillAmount == 0f)
		{
			_mainscript.FailAnimPlay ();
		}

	}
	void OnTriggerStay (Collider other) {
		
		if (other.gameObject.tag ==objec) {
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0f) {
				print ("one");
				StaticVariables.one = true;
			}
		}
	}
	void OnTriggerExit (Collider other) {
		// Leaving any one of these four tagged zones clears its flag, which undoes the win
		// condition checked in Update.
		if (other.gameObject.tag == "one") {
			StaticVariables.one = false;
			print ("onefalse"+StaticVariables.one);
		}
		if (other.gameObject.tag == "two") {
			StaticVariables.two = false;
			print ("twofalse");
		}
		if (other.gameObject.tag == "three") {
			StaticVariables.three = false;
			print ("threefalse");
		}
		if (other.gameObject.tag == "four") {
			StaticVariables.four = false;
			print ("fourfalse");
		}

	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Parking")
		{
			parkingcarcam.SetActive (true);
			// Retagging the collider means the camera switch fires only on the first entry.
			other.tag = "Untagged";
			print ("viewchanged");
		}
		if(other.gameObject.tag == "Park"   )
		{
			StaticVariables.Count++;
			// The counter is incremented before it is used as an index. The nth pickup therefore
			// reveals Parkings[n], so that entry must exist.
			StaticVariables.ParkingCounter++;
			parkingshow.Parkings[StaticVariables.ParkingCounter].gameObject.SetActive(true);
			counttext.text = "" + StaticVariables.Count + "/" + StaticVariables.Target;
			other.gameObject.SetActive (false);
		}

		}

	void OnCollisionEnter(Collision col)
	{
		// A level 5 hit matches both the first and second checks, so it costs 0.25. For example, a
		// full bar of 1.0 is empty after four hits at level 5, while other levels lose 0.1 per hit
		// and level 9 loses 0.08.
		if(StaticVariables.LevelCounter != 9 && col.gameObject.tag == "Cones")
		{
			healthfilling.fillAmount = healthfilling.fillAmount - 0.1f;
		}

		if(StaticVariables.LevelCounter == 5 && col.gameObject.tag == "Cones")
		{
			healthfilling.fillAmount = healthfilling.fillAmount - 0.15f;
		}

		if(StaticVariables.LevelCounter == 9 && col.gameObject.tag == "Cones")
		{
			print ("9");
			healthfilling.fillAmount = healthfilling.fillAmount - 0.08f;
		}

	}

}
