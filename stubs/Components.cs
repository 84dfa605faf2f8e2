// Stand-in for the Unity engine (not the engine itself): the components and assets that the scripts
// in src/ use. Nothing is drawn or heard: each keeps the state that the scripts read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Color backgroundColor;

		// The first enabled camera whose object is tagged "MainCamera".
		public static Camera main
		{
			get { return Engine.scene.Where(g => g.tag == "MainCamera").Select(g => g.camera).FirstOrDefault(c => c != null && c.enabled); }
		}

		// A 60 degree vertical view looking down z from the camera's position; z is the depth.
		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			float halfHeight = point.z * (float) Math.Tan(30 * Mathf.Deg2Rad), halfWidth = halfHeight * Screen.width / Screen.height;
			return transform.position + new Vector3((point.x / Screen.width * 2 - 1) * halfWidth, (point.y / Screen.height * 2 - 1) * halfHeight, point.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		float playedAt = float.NaN;

		public void Play() { playedAt = Time.time; }
		public bool isPlaying { get { return clip != null && Time.time - playedAt < clip.length; } }

		// The samples of the playing clip just before its play position, silence where there are none.
		public void GetOutputData(float[] samples, int channel)
		{
			int end = isPlaying ? (int) ((Time.time - playedAt) * clip.frequency) : 0;
			for(int i = 0; i < samples.Length; i++)
			{
				int at = end - samples.Length + i;
				samples[i] = at >= 0 ? clip.data[at * clip.channels + channel] * volume : 0;
			}
		}
	}

	public class AudioClip : Object
	{
		internal float[] data;
		internal int channels, frequency;
		public float length { get { return (float) data.Length / channels / frequency; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, data = new float[lengthSamples * channels], channels = channels, frequency = frequency };
		}

		public bool SetData(float[] samples, int offsetSamples)
		{
			Array.Copy(samples, 0, data, offsetSamples * channels, Math.Min(samples.Length, data.Length - offsetSamples * channels));
			return true;
		}

		// 8-bit PCM behind a plain 44-byte header.
		internal static AudioClip FromWav(string name, byte[] wav)
		{
			int channels = BitConverter.ToInt16(wav, 22);
			AudioClip clip = Create(name, (wav.Length - 44) / channels, channels, BitConverter.ToInt32(wav, 24), false);
			for(int i = 0; i < clip.data.Length; i++)
				clip.data[i] = (wav[44 + i] - 128) / 128f;
			return clip;
		}
	}

	public class Texture2D : Object
	{
		// A blank placeholder: no pixels are kept.
		public Texture2D(int width, int height) { }
	}

	public class Font : Object { }
	public class GUIText : Behaviour { }
	public class GUIStyle { }

	public class GUISkin
	{
		public GUIStyle label;
		public Font font;
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		// What OnGUI drew this frame, with the skin's font at the time.
		public static readonly List<(Rect position, string text, Font font)> labels = new List<(Rect, string, Font)>();

		public static void Label(Rect position, string text) { labels.Add((position, text, skin.font)); }
	}

	public class Material
	{
		public Color color;
		public Texture2D mainTexture;
		public int renderQueue;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public Material sharedMaterial { get { return material; } }
	}

	public class Animation : Behaviour
	{
		float playedAt = float.NaN;

		// Its clip lasts one second.
		public bool isPlaying { get { return Time.time - playedAt < 1; } }
		public void Play() { playedAt = Time.time; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class MeshCollider : Collider { }
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }

	public class ControllerColliderHit
	{
		public GameObject gameObject;
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;

		// Moves while on, then calls OnControllerColliderHit on this object's scripts for each enabled collider
		// of another object that it is closer to than its radius plus half that object's largest scale.
		public void Move(Vector3 motion)
		{
			if(!enabled)
				return;
			transform.position = transform.position + motion;
			foreach(GameObject other in Engine.scene.ToList())
			{
				Vector3 scale = other.transform.localScale;
				float reach = radius + Math.Max(scale.x, Math.Max(scale.y, scale.z)) / 2;
				if(other == gameObject || Vector3.Distance(other.transform.position, transform.position) >= reach)
					continue;
				foreach(Collider hit in other.components.OfType<Collider>().Where(c => c.enabled).ToList())
					foreach(MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
						Engine.Call(script, "OnControllerColliderHit", new ControllerColliderHit { gameObject = other });
			}
		}
	}
}
