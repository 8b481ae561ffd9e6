/*
 * The stage manager. A stage is a page of komas laid side by side in the stage's own prefab; the
 * koma mover slides that prefab one koma at a time and shows the koma cursors (bt_koma_next,
 * bt_koma_prev) where a move is possible. It also keeps the result windows' ssaes.
 */
using System.Collections.Generic;
using LocalExt;
using UnityEngine;

public class GameScene : MonoBehaviour
{
	const float KomaWidth = 640;
	const int KomaMoveFrames = 10;

	SystemScene sysScene;
	Script_SpriteStudio_Root adCancelSsae;
	Script_SpriteStudio_Root stageClearSsae;
	Script_SpriteStudio_Root stageClearEndingSsae;
	Script_SpriteStudio_Root stageFailedSsae;
	GameObject stageParent;
	int komaNum = 1;
	int komaCurrent = 1;
	bool cursorActive = true;
	AnimationNumber komaMover;

	public void SetAdCancelSsae(Script_SpriteStudio_Root ssae) { adCancelSsae = ssae; }
	public Script_SpriteStudio_Root GetAdCancelSsae() { return adCancelSsae; }
	public void SetStageClearSsae(Script_SpriteStudio_Root ssae) { stageClearSsae = ssae; }
	public Script_SpriteStudio_Root GetStageClearSsae() { return stageClearSsae; }
	public void SetStageClearEndingSsae(Script_SpriteStudio_Root ssae) { stageClearEndingSsae = ssae; }
	public Script_SpriteStudio_Root GetStageClearEndingSsae() { return stageClearEndingSsae; }
	public void SetStageFailedSsae(Script_SpriteStudio_Root ssae) { stageFailedSsae = ssae; }
	public Script_SpriteStudio_Root GetStageFailedSsae() { return stageFailedSsae; }

	public void Initialize(SystemScene sysScene, Script_SpriteStudio_Root ssae)
	{
		this.sysScene = sysScene;
		komaMover = null;
	}

	/// <summary>
	/// Puts another stage object (a new stage, a retry) at its start koma (1-based), or keeps the
	/// koma of the same one, and shows the cursors that koma allows.
	/// </summary>
	public void SetStageToKomaMover(GameObject stageParent, int komaNum, int startKoma)
	{
		if (stageParent != this.stageParent)
		{
			this.stageParent = stageParent;
			komaCurrent = startKoma;
			stageParent.transform.SetLocalPosX(-(startKoma - 1) * KomaWidth);
		}
		this.komaNum = komaNum;
		SetCursorActive(true);
	}

	public void StartKomaMoveNext()
	{
		startKomaMove(1);
	}

	public void StartKomaMovePrev()
	{
		startKomaMove(-1);
	}

	void startKomaMove(int step)
	{
		int koma = komaCurrent + step;
		if (komaMover != null || koma < 1 || koma > komaNum)
			return;
		komaMover = AnimationNumber.CreateMovingCountX(stageParent, -step * KomaWidth, KomaMoveFrames);
		komaMover.AddOnFinish(() =>
		{
			komaMover = null;
			komaCurrent = koma;
			sysScene.GetComponent<UDAnimeManager>().StartAtKomaCheck(komaCurrent - 1);
			SetCursorActive(cursorActive);
		});
	}

	void Update()
	{
		if (komaMover == null)
			return;
		AnimationNumber mover = komaMover;
		mover.Frame();
		stageParent.transform.SetLocalPosX(mover.Current);
	}

	public int GetKomaCurrent()
	{
		return komaCurrent;
	}

	/// <summary>
	/// Shows the cursors where a move is possible, or hides both; the end of a slide keeps this.
	/// </summary>
	public void SetCursorActive(bool active)
	{
		cursorActive = active;
		setCursor("bt_koma_next", active && komaCurrent < komaNum);
		setCursor("bt_koma_prev", active && komaCurrent > 1);
	}

	void setCursor(string ssaeName, bool active)
	{
		Dictionary<string, SsaeData> ssaeDict = sysScene.GetComponent<UDAnimeManager>().SsaeDict;
		if (ssaeDict.ContainsKey(ssaeName))
			ssaeDict[ssaeName].Ssae.gameObject.SetActive(active);
	}
}
