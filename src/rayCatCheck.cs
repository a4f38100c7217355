/*
 * Casts a 5-unit ray down on each frame; while it hits a collider tagged TagDetect, four
 * countdowns run down and set matching StaticVariables flags once each reaches zero.
 */
using UnityEngine;

public class rayCatCheck : MonoBehaviour {
	RaycastHit objectHit;

	public string TagDetect;
	public float timeLeft1, timeLeft2, timeLeft3, timeLeft4;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The ray uses the object's local down axis, so it tilts with the object.
		Vector3 down = transform.TransformDirection (Vector3.down);
		Debug.DrawRay (transform.position,down*5,Color.green);
		if(Physics.Raycast( transform.position, down, out objectHit, 5.0f)){

			if (objectHit.collider.tag == TagDetect) {
				timeLeft1 -= Time.deltaTime;
				if(timeLeft1 <= 0){
					StaticVariables.one = true;
					print("Welcoome to raycast one");
				}
			}
			if (objectHit.collider.tag == TagDetect) {
				timeLeft2 -= Time.deltaTime;
				if(timeLeft2 <= 0){
					StaticVariables.two = true;
					print("Welcoome to raycast two");
				}
			}
			if (objectHit.collider.tag == TagDetect) {
				timeLeft3 -= Time.deltaTime;
				if(timeLeft3 <= 0){
					StaticVariables.three = true;
					print("Welcoome to raycast three");
				}
			}
			if (objectHit.collider.tag == TagDetect) {
				timeLeft4 -= Time.deltaTime;
				if(timeLeft4 <= 0){
					StaticVariables.four = true;
					print("Welcoome to raycast four");
				}
			}
			else{
				// Reached when the hit collider has a different tag, resetting all four timers to
				// three seconds; if the ray hits nothing, the timers keep their values.
				timeLeft1 = 3f	;
				timeLeft2 = 3f	;
				timeLeft3 = 3f	;
				timeLeft4 = 3f	;
			}
		}
	}
}
