/*
 * Runs a paged stage-select screen drawn by two SpriteStudio roots, one right and one left.
 * Initialize takes one root at a time and files it by its name; a left-root call also records, per
 * slot, the part IDs of lock plates, comic buttons, their lock variants and thumbnails. It also
 * fixes stageNumPerPage from the thumbnail count and loads one texture per page. Every frame,
 * Update sets the page cursors and updateDisp re-applies the page texture and each slot's
 * visibility from the user's stage states. ChangeSceneFromStageSelect turns a slot tap into a
 * scene change and saves the page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StgSelectScene : MonoBehaviour
{
	/// <summary>
	/// One texture per page, read with page as the index in setStageSelectThumb.
	/// </summary>
	List<UnityEngine.Texture2D> thumbList = new List<UnityEngine.Texture2D>();
	/// <summary>
	/// These four lists are indexed by slot, but only a left-root Initialize fills them;
	/// setLockPlate applies the same IDs to the right root, so both roots need matching part
	/// layouts.
	/// </summary>
	List<int> lockPartsIdList = new List<int>();
	List<int> yonkomaButtonIdList = new List<int>();
	List<int> yonkomaButtonLockIdList = new List<int>();
	List<int> stageThumbIdList = new List<int>();

	/// <summary>
	/// Starts as SysScene's value, then becomes the number of thumbnail parts found in Initialize.
	/// </summary>
	int stageNumPerPage;

	Script_SpriteStudio_Root stageSelectRight;
	Script_SpriteStudio_Root stageSelectLeft;
	Script_SpriteStudio_Root cursorR;
	Script_SpriteStudio_Root cursorL;
	/// <summary>
	/// Zero-based page. A slot's stage-state index is stageNumPerPage * page + n: with 6 per page,
	/// page 2 and slot 3, that is 15.
	/// </summary>
	int page;

	public void Update()
    {
		
		// Nothing runs until Initialize has set SysScene, or outside the stgSelect scene.
		if (SysScene == null) {return;}
		if (SysScene.CurrentSceneName.CompareTo("stgSelect") != 0) { return; }
		if (cursorR != null)
        {
			// The right cursor hides once the next page would start at or past the stage count.
			// With 6 per page and 14 stages: page 1 gives 12 < 14, so it shows; page 2 gives 18 >=
			// 14, so it hides.
			if (stageNumPerPage * (page + 1) >= SysScene.GetStageNum())
            {
				cursorR.gameObject.SetActive(false);
            }
            else
            {
				cursorR.gameObject.SetActive(true);
			}
        }
		if (cursorL != null)
		{
			if (page <= 0)
			{
				cursorL.gameObject.SetActive(false);
			}
			else
			{
				cursorL.gameObject.SetActive(true);
			}
		}
		// The display is rebuilt every frame, so state changes appear without any explicit
		// refresh.
		updateDisp();
    }

	SystemScene SysScene;

	public void Initialize(SystemScene sysScene, Script_SpriteStudio_Root ssae)
	{

		SysScene = sysScene;
		// The page must be restored before the state indexes below are computed.
		page = SysScene.StageSelectPage;
		thumbList.Clear();
		SysScene.DestroyBannerRectangle();

		bool isLeft = false;
		if (ssae.name.CompareTo("stage_select_right") == 0)
		{
			stageSelectRight = ssae;
		}
		else if(ssae.name.CompareTo("stage_select_left") == 0)
        {
			stageSelectLeft = ssae;
			isLeft = true;
		}

		stageNumPerPage = SysScene.StageNumPerPage;

		// cnt counts thumbnail parts. A lock plate found in the same pass reads the state at cnt
		// before that pass's thumbnail increments it, so plate k and thumbnail k map to the same
		// stage.
		int cnt = 0;
		// The transform count only bounds how many part numbers are probed, from 1 to trs.Length.
		// A negative ID means the part is absent.
		Transform[] trs = ssae.GetComponentsInChildren<Transform>();
        for (int n = 0; n < trs.Length; n++)
        {
			int id;
			int num = n + 1;
			string strName = string.Empty;

			id = ssae.IDGetParts("bt_4koma_" + num + "_on");
			if (id >= 0)
			{
				if (isLeft)
				{
					yonkomaButtonIdList.Add(id);
				}
			}
			id = ssae.IDGetParts("bt_4koma_" + num + "_off");
			if (id >= 0)
			{
				if (isLeft)
				{
					yonkomaButtonLockIdList.Add(id);
				}
			}

			id = ssae.IDGetParts("stage_lock_" + num);
			if (id >= 0)
			{
				if (isLeft)
				{
					lockPartsIdList.Add(id);
				}

				// The lock plate stays visible only for Lock. This index still uses SysScene's
				// stageNumPerPage, because the value is not replaced until after the loop.
				if (AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + cnt] == UserData.StageState.Unlock ||
					AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + cnt] == UserData.StageState.Clear ||
					AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + cnt] == UserData.StageState.NotExist)
				{
					ssae.HideSetForce(id, true);

				}
			}


			// Thumbnail parts use two-digit numbers, so num 3 gives "thumb_stage_03". The other
			// parts use the plain number.
			strName = string.Format("{0:00}", num);

			id = ssae.IDGetParts("thumb_stage_" + strName);
			if (id >= 0)
			{
				if (isLeft)
				{
					stageThumbIdList.Add(id);
				}

				if (AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + cnt] == UserData.StageState.NotExist)
				{
					ssae.HideSetForce(id, true);
				}
                else
                {
					ssae.HideSetForce(id, false);
				}
				cnt++;
			}

		}

		// The per-page count is written back so later pages and other code use the real slot
		// count.
		stageNumPerPage = cnt;
		SysScene.StageNumPerPage = stageNumPerPage;
		// These read the ID lists by slot, so a left root must already have been initialized with
		// at least stageNumPerPage entries.
		setYonkomaIcon(ssae);
		setYonkomaLockIcon(ssae);

		int stageNum = SysScene.GetStageNum();
		// This is a ceiling division. With 14 stages and 6 per page, 14 % 6 = 2, so one page is
		// added: 2 + 1 = 3. stageNumPerPage must be nonzero here.
		int remainPage = stageNum % stageNumPerPage;
		int addPage = 0;
		if (remainPage > 0)
		{
			addPage = 1;
		}
		int totalPage = (stageNum / stageNumPerPage) + addPage;		
		for (int i = 0; i < totalPage; ++i)
		{
			string path;
			path = SysScene.StageSelectResourceSettingsListProp.GetData(i).TextureName;
			// The `as` cast yields null when the resource is missing or is not a Texture2D.
			UnityEngine.Texture2D texture = Resources.Load("Texture/" + path) as UnityEngine.Texture2D;
			thumbList.Add(texture);
		}

		SysScene.DestroyInstantiateObjects();
	}

	/// <summary>
	/// The open comic button shows only for a Clear stage whose settings have a comic. It hides for
	/// NotExist, Lock, Unlock or no comic.
	/// </summary>
	private void setYonkomaIcon(Script_SpriteStudio_Root ssae)
    {
        for (int n = 0; n < stageNumPerPage; n++)
		{
			int id = yonkomaButtonIdList[n];
			string stageName = GetStageNameFromStageNumInPage(n);
			// ステージが存在するかどうか
			UserData.StageState state = AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + n];
			if (
				state == UserData.StageState.NotExist
			   )
			{
				ssae.HideSetForce(id, true);
			}
			else

			// ４コマが存在するかどうか
			if (
				SysScene.YonkomaViewerResourceSettingsListProp.GetData(stageName).IsYonkomaExist 
			   )
			{
					if (
						AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + n] == UserData.StageState.Lock ||
						AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + n] == UserData.StageState.Unlock)
					{
						ssae.HideSetForce(id, true);

					}
					else
					{
						ssae.HideSetForce(id, false);

					}
			}
			else
			{
				ssae.HideSetForce(id, true);
			}

		}

	}

	/// <summary>
	/// This is the complement for the lock variant: it shows only for Lock or Unlock stages that
	/// have a comic.
	/// </summary>
	private void setYonkomaLockIcon(Script_SpriteStudio_Root ssae)
	{
		for (int n = 0; n < stageNumPerPage; n++)
		{
			int id = yonkomaButtonLockIdList[n];
			string stageName = GetStageNameFromStageNumInPage(n);

			// ステージが存在するかどうか
			UserData.StageState state = AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + n];
			if (
				state == UserData.StageState.NotExist
			   )
			{
				ssae.HideSetForce(id, true);
			}
			else
			// ４コマが存在するかどうか
			if (
				SysScene.YonkomaViewerResourceSettingsListProp.GetData(stageName).IsYonkomaExist
			   )
			{
				if (
					AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + n] == UserData.StageState.Lock ||
					AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + n] == UserData.StageState.Unlock)
				{
					ssae.HideSetForce(id, false);

				}
				else
				{
					ssae.HideSetForce(id, true);

				}
			}
			else
			{
				ssae.HideSetForce(id, true);
			}

		}
	
	}

	/// <summary>
	/// Cursors start hidden; Update then sets them from the page each frame.
	/// </summary>
	public void SetCursorR(Script_SpriteStudio_Root ssae)
	{
		cursorR = ssae;
		cursorR.gameObject.SetActive(false);
	}

	public void SetCursorL(Script_SpriteStudio_Root ssae)
	{
		cursorL = ssae;
		cursorL.gameObject.SetActive(false);
	}

	/// <summary>
	/// This runs last in updateDisp, so its choices win for that frame. For Lock or Unlock with a
	/// comic, it shows the button and the lock icon together, unlike setYonkomaIcon.
	/// </summary>
	private void setLockPlate()
    {
		for (int n = 0; n < stageNumPerPage; n++)
        {
			if (AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + n] == UserData.StageState.Unlock ||
				AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + n] == UserData.StageState.Clear)
			{
				stageSelectRight.HideSetForce(lockPartsIdList[n], true);
				stageSelectLeft.HideSetForce(lockPartsIdList[n], true);

				stageSelectRight.HideSetForce(stageThumbIdList[n], false);
				stageSelectLeft.HideSetForce(stageThumbIdList[n], false);
			}
			else if(AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + n] == UserData.StageState.Lock)
			{
				stageSelectRight.HideSetForce(lockPartsIdList[n], false);
				stageSelectLeft.HideSetForce(lockPartsIdList[n], false);

				stageSelectRight.HideSetForce(stageThumbIdList[n], false);
				stageSelectLeft.HideSetForce(stageThumbIdList[n], false);
			}
			else if (AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + n] == UserData.StageState.NotExist)
            {
				stageSelectRight.HideSetForce(lockPartsIdList[n], true);
				stageSelectLeft.HideSetForce(lockPartsIdList[n], true);

				stageSelectRight.HideSetForce(stageThumbIdList[n], true);
				stageSelectLeft.HideSetForce(stageThumbIdList[n], true);

			}

			string stageName = GetStageNameFromStageNumInPage(n);
			// Only this method tolerates a missing settings entry; the others dereference
			// GetData's result directly.
			if (SysScene.YonkomaViewerResourceSettingsListProp.GetData(stageName) != null)
			{
				if (!SysScene.YonkomaViewerResourceSettingsListProp.GetData(stageName).IsYonkomaExist)
				{
					//四こまを保持していない場合はフレーム、ボタンとも非表示
					stageSelectRight.HideSetForce(yonkomaButtonIdList[n], true);
					stageSelectLeft.HideSetForce(yonkomaButtonIdList[n], true);
					// 鍵
					stageSelectRight.HideSetForce(yonkomaButtonLockIdList[n], true);
					stageSelectLeft.HideSetForce(yonkomaButtonLockIdList[n], true);
				}
				else
				{
					if (AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + n] == UserData.StageState.Clear)
					{
						stageSelectRight.HideSetForce(yonkomaButtonIdList[n], false);
						stageSelectLeft.HideSetForce(yonkomaButtonIdList[n], false);

						stageSelectRight.HideSetForce(yonkomaButtonLockIdList[n], true);
						stageSelectLeft.HideSetForce(yonkomaButtonLockIdList[n], true);
					}
					else
					{
						if (AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + n] == UserData.StageState.Lock ||
							AppHelper.GetUserData().GetStageStateList()[(stageNumPerPage * page) + n] == UserData.StageState.Unlock)
						{
							stageSelectRight.HideSetForce(yonkomaButtonIdList[n], false);
							stageSelectLeft.HideSetForce(yonkomaButtonIdList[n], false);

							// 鍵
							stageSelectRight.HideSetForce(yonkomaButtonLockIdList[n], false);
							stageSelectLeft.HideSetForce(yonkomaButtonLockIdList[n], false);
						}
					}

				}

			}

		}
	}

	/// <summary>
	/// There is no upper clamp on page; the right cursor is hidden at the last page. Both cursors
	/// must already have been set.
	/// </summary>
	public void NextPage()
    {
		page++;
		cursorL.gameObject.SetActive(true);
		if (stageNumPerPage * (page + 1) >= SysScene.GetStageNum())
		{
			cursorR.gameObject.SetActive(false);
		}
	}

	public void PrevPage()
    {

		// Clamped at zero, so repeated calls on the first page stay on page 0.
		page--;
        if (page < 0)
        {
			page = 0;
        }

		cursorR.gameObject.SetActive(true);

		if (page == 0)
		{
			cursorL.gameObject.SetActive(false);
		}
	}

	public void updateDisp()
    {
		setStageSelectThumb(stageSelectRight);
		setStageSelectThumb(stageSelectLeft);
		setYonkomaIconVisible(stageSelectRight);
		setYonkomaIconVisible(stageSelectLeft);
		setLockPlate();
	}
	/// <summary>
	/// A null or force-hidden root is skipped. Otherwise texture table entry 2 receives the current
	/// page's texture, so page must be below the loaded page count.
	/// </summary>
	private void setStageSelectThumb(Script_SpriteStudio_Root ssae)
	{
		if (ssae == null) { return; }
		if (ssae.FlagHideForce) { return; }
		Texture2D tex = thumbList[page];
		ssae.TextureChangeTableMaterial(2, tex);
	}

	private void setYonkomaIconVisible(Script_SpriteStudio_Root ssae)
    {
		if (ssae == null) { return; }
		if (ssae.FlagHideForce) { return; }


		setYonkomaIcon(ssae);
		setYonkomaLockIcon(ssae);
	}

	/// <summary>
	/// n is a slot on the current page. The method returns true only when a scene change has been
	/// requested.
	/// </summary>
	public bool ChangeSceneFromStageSelect(int n, bool isYonkoma)
	{
		// ステートの更新が終わって無ければ操作させない
		if (SysScene.GetIsStateUpdate() == false) { return false; }

		UserData.StageState[] list = AppHelper.GetUserData().GetStageStateList();
		// Rejects slots beyond the state list, for example empty slots on the last page.
		if (list.Length <= (page * stageNumPerPage) + n ){ return false; }

		int stageNoFromList = (page * stageNumPerPage) + n;
		int nSelected = stageNoFromList + 1;

		// ロック中のステージは入れない
		if (list[stageNoFromList] == UserData.StageState.Lock)
        {
			Debug.Log("ステージ" + nSelected + "はロックされています");
			return false;
        }
		// 存在しないステージ
		else if (list[stageNoFromList] == UserData.StageState.NotExist) 
        {
			Debug.Log("ステージ" + nSelected + "は存在しません");
			return false; 
		}

		string stageName = GetStageNameFromStageNumInPage(n);

		// Lock was already rejected and Unlock is rejected below, so opening a comic requires
		// Clear.
		if (isYonkoma)
        {
			// ４コマ情報を持っていないとエラー
			if (SysScene.YonkomaViewerResourceSettingsListProp.GetData(stageName).IsYonkomaExist == false)
			{
				return false;
			}

			// アンロック中の内容が４コマかどうをチェック
			if (list[stageNoFromList] == UserData.StageState.Unlock)
			{
				Debug.Log("ステージ" + nSelected + "の４コマはロックされています");
				return false;
			}
		}

		// ステージの場合はログ送信
		if(!isYonkoma)
        {
			// Analytics are sent only for names AppHelper treats as stages; stage number 0 also
			// logs a tutorial start.
			if (AppHelper.GetIsStage(stageName))
			{
				SysScene.AnalyticsSetLogEventStartStage(stageName);
				if(AppHelper.GetStageNoFromStageName(stageName) == 0)
                {
					SysScene.AnalyticsSetLogEventTutoStart();
				}
			}
		}

		Debug.Log(stageName);
		if (isYonkoma)
        {
			// 選択中のステージをYonkomaViewerにて使用する為にセット
			SystemScene.SetYonkomaName(stageName);
			SysScene.ChangeScene("4viewer");
		}
		else
        {
			SysScene.ChangeScene(stageName);
		}


		// The page is saved so the stage select reopens on the same page.
		SysScene.StageSelectPage = page;

		return true;

	}

	public string GetStageNameFromStageNumInPage(int n)
    {
		int stageNoFromList = (page * stageNumPerPage) + n;
		int nSelected = stageNoFromList + 1;
		// Stage numbers are one-based across all pages. Page 1, 6 per page and slot 2 give index
		// 8, which is "stage009".
		string stageName = "stage" + string.Format("{0:000}", nSelected);

		return stageName;
	}
}
