// Stand-in for Unity's rendering, audio and physics components: Material, Renderer, AudioClip,
// AudioSource, Rigidbody, Collider, Collision, RaycastHit and Physics. There is no renderer or sound
// card: playing a sound prints the clip's name. Physics is only what the scripts use: a Collider is a
// box of a given size round its object's position, and the frame loop moves Rigidbodies by velocity.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1;
		public float pitch = 1;

		/// <summary>Clips have no length here, so a sound plays from Play until Stop.</summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Sound(clip);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Sound(clip);
		}

		static void Sound(AudioClip clip)
		{
			Console.WriteLine("Sound: " + (clip ? clip.name : "none"));
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>
		/// The distance at which a ray of unit direction enters this box. A box that holds the
		/// origin, or lies behind it, is not entered.
		/// </summary>
		internal bool Enters(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 centre = transform.position;
			float[] o = { origin.x - centre.x, origin.y - centre.y, origin.z - centre.z };
			float[] d = { direction.x, direction.y, direction.z };
			float[] half = { size.x / 2, size.y / 2, size.z / 2 };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (Math.Abs(o[i]) > half[i])
						near = float.PositiveInfinity;
					continue;
				}
				float a = (-half[i] - o[i]) / d[i], b = (half[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			distance = near;
			return near > 0 && near <= far;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the nearest collider on an active object that the ray enters within maxDistance.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject g in EngineLoop.objects)
			{
				Collider c = g.GetComponent<Collider>();
				float distance;
				if (c != null && g.activeInHierarchy && c.Enters(origin, direction, out distance) && distance <= nearest)
				{
					nearest = distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
