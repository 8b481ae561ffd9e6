/*
 * Checks the music volume, read from the BGM object's AudioSource: sound off is saved and kept
 * after a new Boot, turning it on while paused takes effect on resume, and a jingle lowers the
 * music to 0.3 for a while.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	static float bgmVolume()
	{
		return GameObject.Find("BGM").GetComponent<AudioSource>().volume;
	}

	[Fact]
	public void SoundOffIsSavedAndKeptOnRestartAndResume()
	{
		Boot();
		Click(570, 1048);
		Assert.False(Data.SoundOnFlg);
		Assert.Equal(0f, bgmVolume());
		Assert.True(Shows("bt_sound_off"));
		Boot();
		Assert.False(Data.SoundOnFlg);
		Assert.Equal(0f, bgmVolume());
		Assert.Equal((true, false), (Shows("bt_sound_off"), Shows("bt_sound_on")));
		// The flag changes between pause and resume, so the volume 1 shows that resume reads the
		// flag again.
		Host.SendPause(true);
		Data.SoundOnFlg = true;
		Host.SendPause(false);
		Assert.Equal(1f, bgmVolume());
	}

	[Fact]
	public void AJingleTurnsTheMusicDownUntilItEnds()
	{
		Boot();
		GoTo("stage002");
		Click(220, 668, 2);
		Assert.Contains("[sound] Jingle plays jng_1", Output.ToString());
		Assert.Equal(0.3f, bgmVolume());
		Frames(40);
		Assert.Equal(1f, bgmVolume());
	}
}
