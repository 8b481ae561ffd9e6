/*
 * The class the engine starts. It creates what the scene holds (the PositionAdjust root, the main
 * camera, the fade and the managers), loads the settings and the save, and opens the title scene.
 * A scene is the sspj prefabs its settings name, instantiated under PositionAdjust; ChangeScene
 * fades out, swaps the scene's objects and fades in. It also serves the ads and analytics.
 */
using System.Collections.Generic;
using Firebase.Analytics;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class SystemScene : MonoBehaviour
{
	const string FirstSceneName = "title";
	const int FadingFrames = 20;
	const string BannerAdUnitId = "banner";
	const string RectangleAdUnitId = "rectangle";
	const string RewardAdUnitId = "reward";

	/// <summary>
	/// Static, so any code can reach it; Start fills it, and a second SystemScene would replace it.
	/// </summary>
	public static SoundManager SoundManager;
	/// <summary>
	/// Static, so it keeps its value across scene changes; it is empty until SetYonkomaName is
	/// called.
	/// </summary>
	static string yonkomaName = string.Empty;

	public Camera MainCamera;
	public StgSelectScene StgSelectSceneManager;
	public GameScene GameSceneManager;
	public YonkomaViewScene YonkomaViewSceneManager;
	public DebugDisplay DbgDisp;
	/// <summary>
	/// Set by loadScene only after the new prefabs are instantiated.
	/// </summary>
	public string CurrentSceneName = string.Empty;
	public List<string> UsingSspjList = new List<string>();
	public int StageSelectPage;
	public int StageNumPerPage;

	public RewardBasedVideoAd RewardBasedVideo;
	/// <summary>
	/// The reward callbacks only ever set these flags to true in this class, so whoever reads them
	/// must clear them.
	/// </summary>
	public bool IsRewarded;
	public bool IsRewardVideoFailed;
	public bool RewardVideoEndFlag;
	public int RewardHintNo;
	public BannerView BnrView;
	BannerView bannerRectangle;

	public SsaeSettingsList SsaeSettingsListProp { get; private set; }
	public YonkomaViewerResourceSettingsList YonkomaViewerResourceSettingsListProp { get; private set; }
	public HintTextSettingsList HintTextSettingsListProp { get; private set; }
	public StageSelectResourceSettingsList StageSelectResourceSettingsListProp { get; private set; }
	public TwitterTextList TwitterTextListProp { get; private set; }
	SceneSettingsList sceneSettingsList;

	GameObject positionAdjust;
	FadeManager fadeManager;
	UDAnimeManager udAnimeManager;
	/// <summary>
	/// The objects of the current scene; loadScene fills it and DestroyInstantiateObjects empties
	/// it.
	/// </summary>
	readonly List<GameObject> instantiateObjects = new List<GameObject>();
	/// <summary>
	/// True from the moment ChangeScene accepts a change until its fade-in has finished.
	/// </summary>
	bool isChangingScene;

	void Start()
	{
		// Every scene prefab is parented under this root, and the player's look command finds it
		// by this name.
		positionAdjust = new GameObject("PositionAdjust");
		MainCamera = new GameObject("MainCamera").AddComponent<Camera>();
		MainCamera.orthographic = true;

		fadeManager = new GameObject("FadeManager").AddComponent<FadeManager>();
		fadeManager.Poly = new GameObject("FadePoly").AddComponent<Image>();
		fadeManager.Poly.transform.parent = fadeManager.transform;
		fadeManager.Poly.color = Color.black;
		fadeManager.FadingFrames = FadingFrames;

		// The settings must be loaded before loadScene, which reads sceneSettingsList.
		SsaeSettingsListProp = AppHelper.LoadSettings<SsaeSettingsList>();
		YonkomaViewerResourceSettingsListProp = AppHelper.LoadSettings<YonkomaViewerResourceSettingsList>();
		HintTextSettingsListProp = AppHelper.LoadSettings<HintTextSettingsList>();
		StageSelectResourceSettingsListProp = AppHelper.LoadSettings<StageSelectResourceSettingsList>();
		TwitterTextListProp = AppHelper.LoadSettings<TwitterTextList>();
		sceneSettingsList = AppHelper.LoadSettings<SceneSettingsList>();

		// Before UDAnimeManager, so that the collider clicked is known when it checks touches.
		DbgDisp = gameObject.AddComponent<DebugDisplay>();
		// SysScene is set before the first loadScene, because that call runs InitializeSsae.
		udAnimeManager = gameObject.AddComponent<UDAnimeManager>();
		udAnimeManager.SysScene = this;
		StgSelectSceneManager = gameObject.AddComponent<StgSelectScene>();
		GameSceneManager = gameObject.AddComponent<GameScene>();
		YonkomaViewSceneManager = gameObject.AddComponent<YonkomaViewScene>();
		SoundManager = gameObject.AddComponent<SoundManager>();

		// The saved sound flag sets music and effects together to full volume or to silence.
		float volume = GameDataInstance.TryLoad().CurrentData.SoundOnFlg ? 1 : 0;
		SoundManager.SetBGMVolume(volume);
		SoundManager.SetSEVolume(volume);

		BnrView = new BannerView(BannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
		BnrView.LoadAd(new AdRequest.Builder().Build());
		RequestRewardBasedVideo();

		// The first scene is loaded directly, without ChangeScene, so isChangingScene stays false
		// during the opening fade-in from black.
		loadScene(FirstSceneName);
		fadeManager.SetFadingInParamsFromBlack();
	}

	/// <summary>
	/// Fades out, loads the scene and fades in; refused while a change is under way. The old scene
	/// takes no input meanwhile.
	/// </summary>
	public bool ChangeScene(string sceneName)
	{
		// A second request during a change is refused with false, not queued.
		if (isChangingScene)
			return false;
		isChangingScene = true;
		// The old scene stops taking input before the fade starts.
		udAnimeManager.SetStateNone();
		// The scene swap waits for the fade-out callback, and the flag is cleared only in the
		// fade-in callback, so a change is refused for both fades.
		fadeManager.PrepareFadeOutState(() =>
		{
			loadScene(sceneName);
			fadeManager.PrepareFadeInState(() => { isChangingScene = false; });
		});
		return true;
	}

	public bool GetIsStateUpdate()
	{
		return !isChangingScene;
	}

	void loadScene(string sceneName)
	{
		// The old objects go first, so the two scenes never share PositionAdjust.
		DestroyInstantiateObjects();
		// An unknown scene name has no settings entry, so GetData returns null and this line
		// throws.
		UsingSspjList = sceneSettingsList.GetData(sceneName).SspjList;
		List<GameObject> created = new List<GameObject>();
		// The prefabs are instantiated in list order from Prefabs/<sspj>, under PositionAdjust.
		foreach (string sspj in UsingSspjList)
			created.Add(Instantiate(Resources.Load("Prefabs/" + sspj, typeof(GameObject)) as GameObject, positionAdjust.transform));
		// The name is set before InitializeSsae, so the init sees the new scene.
		CurrentSceneName = sceneName;
		udAnimeManager.ClearEscapeStack();
		udAnimeManager.InitializeSsae();
		// Kept only now: StgSelectScene destroys what came before while the scene initializes.
		instantiateObjects.AddRange(created);
	}

	/// <summary>
	/// Destroys what was instantiated for the scene before.
	/// </summary>
	public void DestroyInstantiateObjects()
	{
		// Unity destroys these at the end of the frame, but the list is emptied at once.
		foreach (GameObject go in instantiateObjects)
			Destroy(go);
		instantiateObjects.Clear();
	}

	public int GetStageNum()
	{
		// The stage count is the number of yonkoma viewer entries, the same count AppHelper uses.
		return YonkomaViewerResourceSettingsListProp.DataList.Count;
	}

	public static void SetYonkomaName(string stageName)
	{
		yonkomaName = stageName;
	}

	public static string GetYonkomaName()
	{
		return yonkomaName;
	}

	public void RequestRewardBasedVideo()
	{
		// The handlers are added only when the ad object is first created, so repeated requests
		// just load again. Closing a video requests the next one.
		if (RewardBasedVideo == null)
		{
			RewardBasedVideo = new RewardBasedVideoAd();
			RewardBasedVideo.OnAdFailedToLoad += (sender, args) => IsRewardVideoFailed = true;
			RewardBasedVideo.OnAdRewarded += (sender, args) => IsRewarded = true;
			RewardBasedVideo.OnAdClosed += (sender, args) => RequestRewardBasedVideo();
		}
		RewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), RewardAdUnitId);
	}

	public void RequestBannerRectangle(int x, int y)
	{
		// Any existing rectangle is removed first, so there is at most one rectangle.
		DestroyBannerRectangle();
		bannerRectangle = new BannerView(RectangleAdUnitId, AdSize.MediumRectangle, x, y);
		bannerRectangle.LoadAd(new AdRequest.Builder().Build());
	}

	public void SetVisibleBannerRectangle(bool visible)
	{
		// Does nothing when no rectangle exists.
		if (bannerRectangle == null)
			return;
		if (visible)
			bannerRectangle.Show();
		else
			bannerRectangle.Hide();
	}

	public void DestroyBannerRectangle()
	{
		if (bannerRectangle == null)
			return;
		bannerRectangle.Destroy();
		// Cleared so later show, hide and destroy calls do nothing.
		bannerRectangle = null;
	}

	public void AnalyticsSetLogEventStartStage(string stageName)
	{
		FirebaseAnalytics.LogEvent("start_stage", "stage", stageName);
	}

	public void AnalyticsSetLogEventClearStage(string stageName)
	{
		FirebaseAnalytics.LogEvent("clear_stage", "stage", stageName);
	}

	public void AnalyticsSetLogEventTutoStart()
	{
		FirebaseAnalytics.LogEvent("tutorial", "step", "start");
	}

	public void AnalyticsSetLogEventTutoKomaNext()
	{
		FirebaseAnalytics.LogEvent("tutorial", "step", "koma_next");
	}

	public void AnalyticsSetLogEventTutoKomaPrev()
	{
		FirebaseAnalytics.LogEvent("tutorial", "step", "koma_prev");
	}

	public void AnalyticsSetLogEventTutoOpenCloset()
	{
		FirebaseAnalytics.LogEvent("tutorial", "step", "open_closet");
	}

	public void AnalyticsSetLogEventTutoGetItem()
	{
		FirebaseAnalytics.LogEvent("tutorial", "step", "get_item");
	}

	public void AnalyticsSetLogEventTutoUseItem()
	{
		FirebaseAnalytics.LogEvent("tutorial", "step", "use_item");
	}

	public void AnalyticsSetLogEventTitleToNext()
	{
		FirebaseAnalytics.LogEvent("title", "action", "next");
	}
}
