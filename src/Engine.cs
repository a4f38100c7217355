using UnityEngine;

[System.Serializable]
public class Engine
{
	public float minRpm = 1000;
	public float maxRpm = 7000;
	public float currentRpm;

	public bool hasTurbine;
	public Turbine turbine = new Turbine();

	public void Main(CarController controller)
	{
		// Rpm runs from minRpm at rest to maxRpm at top speed, forwards or in reverse.
		float load = Mathf.Abs(StaticVariables.Speed) / controller.topSpeed;
		this.currentRpm = Mathf.Lerp(this.minRpm, this.maxRpm, load);

		if (this.hasTurbine)
		{
			this.turbine.rpm = Mathf.Lerp(0, this.turbine.maxRpm, load);
		}
	}
}
