/*
 * Sets the car's engine audio pitch and volume from engine RPM and throttle on each call,
 * smoothing the pitch changes, and drives the turbine sound from turbine speed.
 */
using UnityEngine;

[System.Serializable]
public class Sound
{
	[HideInInspector]
	public AudioSource audio;
	float oldPitch;

	float targetPitch;
	float targetVolume;
	public void Main(CarController controller)
	{

		audio = controller.GetComponent<AudioSource>();

		if (audio != null){
			oldPitch = audio.pitch;

			targetPitch = 1;
			// Pitch rises 2.4 per full normalized RPM span: with minRpm 1000, maxRpm 7000 and
			// currentRpm 4000, it adds 3000/7000*2.4 ≈ 1.03.
			targetPitch += ((controller.engine.currentRpm - controller.engine.minRpm) / controller.engine.maxRpm) * 2.4f;
			targetPitch += Random.Range(-0.1f,0.1f);
			if (targetPitch > 10)
			{
				targetPitch = 10f;
			}
			// In slow motion, pitch is scaled by timeScale; otherwise it rises faster (rate 16)
			// than it falls (rate 12).
			if (Time.timeScale < 0.9f)
			{
				targetPitch *= Time.timeScale;
				audio.pitch = Mathf.Lerp (oldPitch,targetPitch,20 * Time.deltaTime);
			}
			else
			{
				if (oldPitch < targetPitch)
				{
				audio.pitch = Mathf.Lerp (oldPitch,targetPitch,16 * Time.deltaTime);
				}
				else
				{
					audio.pitch = Mathf.Lerp (oldPitch,targetPitch,12 * Time.deltaTime);
				}
			}

			targetVolume = 1f;
			targetVolume += Mathf.Abs(controller.inputs.yAxis) * 0.1f;
			targetVolume += ((controller.engine.currentRpm - controller.engine.minRpm) / controller.engine.maxRpm) * 0.15f;
			audio.volume = targetVolume;
		}

		if (controller.engine.hasTurbine){
			controller.engine.turbine.sound.volume = controller.engine.turbine.rpm / controller.engine.turbine.maxRpm * 0.1f;
			controller.engine.turbine.sound.pitch = controller.engine.turbine.rpm / controller.engine.turbine.maxRpm * 0.5f + 0.1f;
		}
	}
}
