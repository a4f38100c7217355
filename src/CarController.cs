using UnityEngine;

/// <summary>
/// Drives the player's car. Each physics frame it reads the inputs, runs the engine, moves the
/// forward speed kept in StaticVariables.Speed and sets the Rigidbody's velocity from it.
/// </summary>
public class CarController : MonoBehaviour
{
	public Inputs inputs = new Inputs();
	public Sound sound = new Sound();
	public Engine engine = new Engine();

	public bool awd;
	public bool abs;
	public bool brake;
	public float brakeTorque;
	public float maxBrakeTorque = 1500;

	public float topSpeed = 15;
	public float acceleration = 1;
	public float turnSpeed = 60;

	void FixedUpdate()
	{
		inputs.Main(this);
		engine.Main(this);

		// The speed follows the throttle towards yAxis times topSpeed; full brake torque pulls it
		// towards zero four times as fast.
		StaticVariables.Speed = Mathf.Lerp(StaticVariables.Speed, inputs.yAxis * topSpeed, acceleration * Time.deltaTime);
		StaticVariables.Speed = Mathf.Lerp(StaticVariables.Speed, 0, brakeTorque / maxBrakeTorque * 4 * Time.deltaTime);

		// Steering turns in proportion to the speed, so a car standing still does not turn and a
		// reversing car turns the other way.
		transform.Rotate(0, inputs.xAxis * turnSpeed * StaticVariables.Speed / topSpeed * Time.deltaTime, 0);
		GetComponent<Rigidbody>().velocity = transform.forward * StaticVariables.Speed;

		sound.Main(this);
	}
}
