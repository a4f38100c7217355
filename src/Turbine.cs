/*
 * Turbo state: when hasTurbine is set, Engine.Main moves rpm between zero and maxRpm with the
 * car's load.
 */
using UnityEngine;

[System.Serializable]
public class Turbine
{
	public AudioSource sound;
	public float rpm;
	public float maxRpm = 100000;
}
