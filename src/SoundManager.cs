/*
 * Plays the numbered music, sound effects and jingles of Sound/ in Resources, on one source each.
 * The music can be turned down while a jingle plays, and paused around a reward video.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	const float BgmRateWhileJng = 0.3f;

	AudioSource bgm;
	AudioSource se;
	AudioSource jng;
	float bgmVolume = 1;
	bool bgmDown;

	void Awake()
	{
		bgm = createSource("BGM", true);
		se = createSource("SE", false);
		jng = createSource("Jingle", false);
	}

	AudioSource createSource(string name, bool loop)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = transform;
		AudioSource source = go.AddComponent<AudioSource>();
		source.loop = loop;
		return source;
	}

	void Update()
	{
		if (bgmDown && !jng.isPlaying)
		{
			bgmDown = false;
			bgm.volume = bgmVolume;
		}
	}

	public void SetBGMVolume(float volume)
	{
		bgmVolume = volume;
		bgm.volume = bgmDown ? volume * BgmRateWhileJng : volume;
	}

	public void SetSEVolume(float volume)
	{
		se.volume = volume;
		jng.volume = volume;
	}

	public void PlayBGM(int no)
	{
		play(bgm, "Sound/bgm_" + no);
	}

	public void PlaySE(int no)
	{
		play(se, "Sound/se_" + no);
	}

	public void PlayJNG(int no)
	{
		play(jng, "Sound/jng_" + no);
	}

	void play(AudioSource source, string path)
	{
		source.Stop();
		source.clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		source.Play();
	}

	/// <summary>
	/// Turns the music down until the jingle that plays ends.
	/// </summary>
	public void StartDownBgmVolWhileJng(int no)
	{
		bgmDown = true;
		bgm.volume = bgmVolume * BgmRateWhileJng;
	}

	public void StopBgmAll()
	{
		bgm.Stop();
	}

	public void PauseBGM()
	{
		bgm.Pause();
	}

	public void CancelPauseBGM()
	{
		bgm.UnPause();
	}
}
