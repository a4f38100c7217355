using UnityEngine;

public class ParkingRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		print ("before "+ StaticVariables.ParkingCounter);
		// Each parking gets a random opaque colour, which the arrow copies.
		Color ranColor = new Color (Random.value, Random.value, Random.value, 1);
		
		GetComponent<Renderer>().material.color = ranColor;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Spins 40 degrees per second around the local z axis.
		transform.Rotate(Vector3.forward * 40 * Time.deltaTime);
	}
}
