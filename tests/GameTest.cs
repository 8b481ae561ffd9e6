/*
 * Boots the game through the engine stand-in as the player does, on the sample content, with the
 * save files in a folder of its own, and drives it with clicks, drags and the back key. What the
 * game prints is kept in Output.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string DataPath = Directory.CreateTempSubdirectory("escape-test").FullName;
	protected readonly StringWriter Output = new StringWriter();
	protected SystemScene Sys;

	protected GameTest()
	{
		Console.SetOut(Output);
		Application.platform = RuntimePlatform.Android;
		Application.persistentDataPath = DataPath;
		RewardBasedVideoAd.NetworkAvailable = true;
		Screen.height = 1136;
	}

	public void Dispose()
	{
		Host.ClearScene();
		Directory.Delete(DataPath, true);
	}

	/// <summary>Starts the game (again), as the player does, with a resource folder if one is given.</summary>
	protected void Boot(string resourceFolder = null)
	{
		Host.ClearScene();
		if (resourceFolder != null)
			Host.AddResourceFolder(resourceFolder);
		Sys = new GameObject("SystemScene").AddComponent<SystemScene>();
		Frames(60);
	}

	protected void GoTo(string sceneName)
	{
		Assert.True(Sys.ChangeScene(sceneName));
		Frames(50);
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Host.Step();
	}

	/// <summary>A click at a screen point, (0, 0) at the bottom left, then some frames.</summary>
	protected static void Click(float x, float y, int after = 5)
	{
		Host.MoveMouse(x, y);
		Host.PressMouse();
		Host.Step();
		Host.ReleaseMouse();
		Host.Step();
		Frames(after);
	}

	protected static void Drag(float x1, float y1, float x2, float y2)
	{
		Host.MoveMouse(x1, y1);
		Host.PressMouse();
		Host.Step();
		Host.MoveMouse(x2, y2);
		Frames(3);
		Host.ReleaseMouse();
		Frames(5);
	}

	protected static void Back()
	{
		Host.PressKey(KeyCode.Escape);
		Host.Step();
	}

	protected static void NextKoma()
	{
		Click(600, 568, 15);
	}

	protected UserData Data { get { return AppHelper.GetUserData(); } }

	protected Script_SpriteStudio_Root Ssae(string name)
	{
		return Sys.GetComponent<UDAnimeManager>().SsaeDict[name].Ssae;
	}

	protected bool Shows(string name)
	{
		Script_SpriteStudio_Root ssae = Ssae(name);
		return ssae.gameObject.activeInHierarchy && !ssae.FlagHideForce;
	}

	protected string Anime(string name)
	{
		Script_SpriteStudio_Root ssae = Ssae(name);
		return ssae.animations[ssae.AnimationNo].name;
	}
}
