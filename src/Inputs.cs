/*
 * Clamps the steering and throttle values, derives the travel direction, and writes drive-mode
 * toggles and brake state onto the given CarController on each call.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Inputs
{
	public float xAxis;
	public float yAxis;
	public float direction;

	public bool isMobileControls = true;


	public void Main(CarController controller)
	{

		// Keyboard axes are read only in the macOS editor with mobile controls off; otherwise
		// xAxis and yAxis keep their existing values.
		if (Application.platform == RuntimePlatform.OSXEditor && isMobileControls == false)
		{
			this.xAxis = Input.GetAxis("Horizontal");
			this.yAxis = Input.GetAxis("Vertical");
		}


		this.xAxis = Mathf.Clamp(this.xAxis,-1,1);
		this.yAxis = Mathf.Clamp(this.yAxis,-1,1);

		// direction is the sign of yAxis, e.g. -0.2 gives -1.
		if (this.yAxis > 0)
		{
			this.direction = 1;
		}

		else if (this.yAxis == 0)
		{
			this.direction = 0;
		}

		else
		{
			this.direction = -1;
		}

		if (Input.GetKeyDown(KeyCode.Q))
		{
			controller.awd = !controller.awd;
		}

		if (Input.GetKeyDown(KeyCode.E))
		{
			controller.abs = !controller.abs;
		}

		if (Input.GetKey(KeyCode.Space))
		{
			controller.brake = true;
			controller.brakeTorque = controller.maxBrakeTorque;
		}
		else
		{
			controller.brake = false;
			controller.brakeTorque = 0;
		}

	}
}
