/*
 * Holds one level's checkpoint markers and aims the guide arrow at the current one. Start fills
 * Parkings from the first Parkings.Length children in order, so the array size set in the
 * inspector must not exceed the child count. Update points the object tagged "Arrow" at
 * Parkings[ParkingCounter] and copies that marker's color. It stops once the counter passes the
 * last entry.
 */
using UnityEngine;

public class ParkingActivation : MonoBehaviour
{
	public GameObject[] Parkings;
	
	private int i;
	// Use this for initialization
	void Start ()
	{
		i= 0;
		while (i < Parkings.Length)
			{
			Parkings[i] = gameObject.transform.GetChild(i).gameObject;
			i++;
			}
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(StaticVariables.ParkingCounter < Parkings.Length)
		{
			GameObject.FindWithTag("Arrow").transform.LookAt (Parkings[StaticVariables.ParkingCounter].transform );
			GameObject.FindWithTag("Arrow").GetComponent<Renderer>().material.color = Parkings[StaticVariables.ParkingCounter].GetComponent<Renderer>().material.color;
		}
		
	}
}
