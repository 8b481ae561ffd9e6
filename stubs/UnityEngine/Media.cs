/*
 * Stands in for the Unity engine's renderers and media: TextMesh, UI Image, Texture2D and the
 * audio source and clip. Art and sound are blank placeholders that are never decoded (a clip's
 * length is read from its wav header); an AudioSource prints what starts, stops and changes
 * volume, and ends a clip after its length in game time.
 */
using System;

namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
		internal AudioClip(byte[] wav)
		{
			int bytesPerSecond = BitConverter.ToInt32(wav, 28);
			length = (float)BitConverter.ToInt32(wav, 40) / bytesPerSecond;
		}

		public float length { get; }
	}

	public class AudioSource : MonoBehaviour
	{
		public AudioClip clip;
		public bool loop;
		float time;
		float level = 1;
		bool paused;

		public bool isPlaying { get; private set; }

		public float volume
		{
			get { return level; }
			set
			{
				if (value != level)
					Debug.Log("[sound] " + name + " volume " + value);
				level = value;
			}
		}

		/// <summary>With no clip, plays nothing, as in Unity.</summary>
		public void Play()
		{
			if (clip == null)
				return;
			time = 0;
			isPlaying = true;
			paused = false;
			Debug.Log("[sound] " + name + " plays " + clip.name + " at volume " + level);
		}

		public void Stop()
		{
			if (clip == null)
				return;
			if (isPlaying)
				Debug.Log("[sound] " + name + " stops " + clip.name);
			isPlaying = false;
		}

		public void Pause()
		{
			paused = true;
			Debug.Log("[sound] " + name + " paused");
		}

		public void UnPause()
		{
			paused = false;
			Debug.Log("[sound] " + name + " resumed");
		}

		void Update()
		{
			if (!isPlaying || paused)
				return;
			time += Time.deltaTime;
			if (time < clip.length)
				return;
			if (loop)
				time -= clip.length;
			else
				Stop();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Color color;
	}
}
