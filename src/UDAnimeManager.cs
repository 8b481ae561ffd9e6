using System.Collections.Generic;
using System.Linq;
using LocalExt;
using UnityEngine;

public class UDAnimeManager : LocalMono2
{
    const string ThumbName = "_thumb";
    const string ItemWindowThumbName = "_iwthumb";
    const int PrioSpace = 2;
    public SystemScene SysScene;
    protected State state = State.Update;
    protected bool isStage = true;
    public Dictionary<string, CommandInfo> CommandsDictAll = new Dictionary<string, CommandInfo>();
    public Dictionary<string, SsaeData> SsaeDict = new Dictionary<string, SsaeData>();
    Dictionary<string, ThumbnailData> thumbnailList = new Dictionary<string, ThumbnailData>();
    Dictionary<string, Script_SpriteStudio_Root> itemWindowThumbnailList = new Dictionary<string, Script_SpriteStudio_Root>();
    protected List<string> playingSsaeList = new List<string>();
    protected ThumbnailData draggingThumb;
    bool stageSuccessCheckFlg = false;
    bool stageSuccessFlg = false;
    Script_SpriteStudio_Root resultNextButton;
    int counter = 0;
    int itemMax;
    int stageState = 0;
    int currentFrame;
    Dictionary<string, bool> obtainedItems = new Dictionary<string, bool>();
    Transform thumbnailParent;
    Transform windowItemPos;
    List<Transform> itemPanelPos = new List<Transform>();
    GameObject stageParent;
    WebViewObject webViewObject;
    string itemThumbNameInItemWindow = string.Empty;
    bool rewardVideoChecked = true;

    bool useItemFlg = false;
    bool getItemFlg = false;
    bool touchFlg = false;
    bool removeItemFlg = false;
    bool fullItemFlg = false;
    bool lockInput = false;
    bool lockBackKey = false;
    bool escapeNextFrame = false;

    Dictionary<string, string> escapeStack = new Dictionary<string, string>();
    string currentBackKeyTarget = string.Empty;

    List<string> cmdJoukenPartsLog = new List<string>();
    List<string> multiJoukenFlag = new List<string>();
    readonly Vector3 thumbnailDefault = new Vector3(0, 0, -2);

    Dictionary<string, WaitCommandData> waitCommandsList = new Dictionary<string, WaitCommandData>();
    List<ResourceLoader<GameObject>> hintTextLoaderList = new List<ResourceLoader<GameObject>>();
    Dictionary<string, int> pauseCategoryDict = new Dictionary<string, int>();

    public enum State
    {
        None = 0,
        Update = 1,
    }

    public struct ColInfo
    {
        public string SsaeName;
        public string CollisionName;
        public ColInfo(string sn, string cn)
        {
            this.SsaeName = sn;
            this.CollisionName = cn;
        }
    }
    List<ColInfo> collisionUsedList = new List<ColInfo>();

    List<TextMesh> hintList = new List<TextMesh>();
    List<GameObject> hintBtnList = new List<GameObject>();
    List<Script_SpriteStudio_Root> hintBGList = new List<Script_SpriteStudio_Root>();

    public struct StartAtKomaInfo
    {
        public Command Cmd;
        public string CmdKey;
        public int StartAtKoma;
    }
    List<StartAtKomaInfo> startAtKomaInfoList = new List<StartAtKomaInfo>();

    public void SetLockBackKey(bool b)
    {
        lockBackKey = b;
        Debug.Log("180510_SetLockBackKey " + b);
    }

    public void ClearEscapeStack()
    {
        escapeStack.Clear();
    }

    /// <summary>
    /// シーン内のssaeを集めて初期化する
    /// </summary>
    public void InitializeSsae()
    {
        state = State.Update;
        SsaeDict.Clear();
        SysScene.DbgDisp.Clear();
        thumbnailList.Clear();
        itemWindowThumbnailList.Clear();
        hintList.Clear();
        hintBGList.Clear();
        hintBtnList.Clear();
        hintTextLoaderList.Clear();

        GameObject positionAdjust = GameObject.Find("PositionAdjust");
        positionAdjust.SetActive(true);
        Script_SpriteStudio_Root[] ssaeArray = positionAdjust.GetComponentsInChildren<Script_SpriteStudio_Root>();
        for (int i = 0; i < ssaeArray.Length; i++)
        {
            Script_SpriteStudio_Root ssae = ssaeArray[i];

            //サムネイルの登録
            if (ssae.name.Contains(ThumbName))
            {
                ssae.gameObject.SetActive(false);
                BoxCollider[] thumbColliders = ssae.GetComponentsInChildren<BoxCollider>();
                if (thumbColliders.Length == 0)
                {
                    Debug.Log("サムネイル「" + ssae.name + "」に当たり判定がありません");
                }
                int colliderId = thumbColliders.Length == 0 ? 0 : thumbColliders[0].GetInstanceID();
                thumbnailList.Add(ssae.name, new ThumbnailData(ssae, colliderId));
            }

            //アイテムウインドウ用サムネイルの登録
            if (ssae.name.Contains(ItemWindowThumbName))
            {
                ssae.gameObject.SetActive(false);
                itemWindowThumbnailList.Add(ssae.name, ssae);
            }

            for (int j = 0; j < SysScene.UsingSspjList.Count; j++)
            {
                SsaeSettings settings = SysScene.SsaeSettingsListProp.GetData(SysScene.UsingSspjList[j], ssae.name);
                if (settings == null)
                    continue;

                if (settings.LayoutVertical != LayoutManager.LayoutVertical.None || settings.LayoutHorizonal != LayoutManager.LayoutHorizonal.None)
                {
                    ssae.gameObject.AddComponent<LayoutManager>();
                    LayoutManager layout = ssae.gameObject.GetComponent<LayoutManager>();
                    layout.SsrAnime = ssae;
                    layout.LytVertical = settings.LayoutVertical;
                    layout.LytHorizonal = settings.LayoutHorizonal;
                }

                //表示優先度をz座標に反映
                int priority = settings.Priority;
                Vector3 pos = ssae.transform.localPosition;
                pos.z = -priority * PrioSpace;
                ssae.transform.localPosition = pos;

                if (AppHelper.GetIsStageSelect(SysScene.CurrentSceneName))
                {
                    if (ssae.name.CompareTo("stage_select_right") == 0 || ssae.name.CompareTo("stage_select_left") == 0)
                    {
                        SysScene.StgSelectSceneManager.Initialize(SysScene, ssae);
                    }
                    else if (ssae.name.CompareTo("bt_stage_select_right") == 0)
                    {
                        SysScene.StgSelectSceneManager.SetCursorR(ssae);
                    }
                    else if (ssae.name.CompareTo("bt_stage_select_left") == 0)
                    {
                        SysScene.StgSelectSceneManager.SetCursorL(ssae);
                    }
                }
                else if (AppHelper.GetIsStage(SysScene.CurrentSceneName))
                {
                    if (ssae.name.CompareTo("window_ad_cancel") == 0)
                    {
                        SysScene.GameSceneManager.SetAdCancelSsae(ssae);
                    }
                    if (ssae.name.CompareTo("stage_complete") == 0)
                    {
                        SysScene.GameSceneManager.SetStageClearSsae(ssae);
                    }
                    if (ssae.name.CompareTo("stage_complete_ending") == 0)
                    {
                        SysScene.GameSceneManager.SetStageClearEndingSsae(ssae);
                    }
                    else if (ssae.name.CompareTo("stage_failed") == 0)
                    {
                        SysScene.GameSceneManager.SetStageFailedSsae(ssae);
                    }
                    else if (ssae.name.CompareTo("bt_result_next") == 0)
                    {
                        resultNextButton = ssae;
                    }
                    else if (ssae.name.Contains("hint_bt"))
                    {
                        hintBtnList.Add(ssae.gameObject);
                    }
                    else if (ssae.name.Contains("hint_") && ssae.name.Length <= 7)
                    {
                        hintBGList.Add(ssae);
                    }
                }
                else if (AppHelper.GetIs4komaView(SysScene.CurrentSceneName))
                {
                    if (ssae.name.CompareTo("next") == 0)
                    {
                        SysScene.YonkomaViewSceneManager.SetNextButton(ssae);
                    }
                    else if (ssae.name.CompareTo("back") == 0)
                    {
                        SysScene.YonkomaViewSceneManager.SetBackButton(ssae);
                    }
                    else if (ssae.name.Contains("4viewer_"))
                    {
                        if (ssae.name.CompareTo("4viewer_0") == 0)
                        {
                            SysScene.YonkomaViewSceneManager.AddMoveNextAnime(ssae);
                        }
                        else if (ssae.name.Contains("next"))
                        {
                            SysScene.YonkomaViewSceneManager.AddMoveNextAnime(ssae);
                        }
                        else if (ssae.name.Contains("back"))
                        {
                            SysScene.YonkomaViewSceneManager.AddMovePrevAnime(ssae);
                        }
                    }
                }

                SsaeDict.Add(ssae.name, new SsaeData(ssae, string.Empty, settings.PauseCategory, settings.Koma));
                BoxCollider[] colliders = ssae.GetComponentsInChildren<BoxCollider>();
                for (int k = 0; k < colliders.Length; k++)
                {
                    SsaeDict[ssae.name].CollidersList.Add(colliders[k].GetInstanceID(), new CollisionData(colliders[k].name));
                }
            }
        }

        setCallBack();
        initialize();

        Transform[] transforms = positionAdjust.GetComponentsInChildren<Transform>();
        for (int i = 0; i < transforms.Length; i++)
        {
            if (transforms[i].name.Contains("item_panel_pos"))
            {
                itemPanelPos.Add(transforms[i]);
            }
            else if (transforms[i].name.Contains("window_item_pos"))
            {
                windowItemPos = transforms[i];
            }
            itemMax = itemPanelPos.Count;
        }

        if (AppHelper.GetIsStage(SysScene.CurrentSceneName))
        {
            stageParent = GameObject.Find(SysScene.CurrentSceneName + "(Clone)");
            YonkomaViewerResourceSettingsList settingList = SysScene.YonkomaViewerResourceSettingsListProp;
            YonkomaViewerResourceSettings setting = settingList.GetData(SysScene.CurrentSceneName);
            SysScene.GameSceneManager.SetStageToKomaMover(stageParent, setting.KomaNum, setting.StartKoma);
        }

        //ヒントテキストの読み込み開始
        if (AppHelper.GetIsStage(SysScene.CurrentSceneName))
        {
            HintTextSettingsList hintSettingList = SysScene.HintTextSettingsListProp;
            for (int i = 0; i < hintSettingList.GetHintCountMax(); i++)
            {
                if (SysScene.HintTextSettingsListProp.GetData(SysScene.CurrentSceneName, i) == null)
                    break;
                hintTextLoaderList.Add(new ResourceLoader<GameObject>());
                hintTextLoaderList[i].StartLoading(this, "Prefabs/HintText", false);
            }
        }
    }

    protected void setCallBack()
    {
        foreach (KeyValuePair<string, SsaeData> pair in SsaeDict)
        {
            pair.Value.Ssae.FunctionPlayEnd = new Library_SpriteStudio.FunctionCallBackPlayEnd(AnimEnd);
            pair.Value.Ssae.FunctionUserData = new Library_SpriteStudio.FunctionCallBackUserData(OnUserDataFrame);
        }
    }

    protected void initialize()
    {
        stageSuccessCheckFlg = false;
        stageSuccessFlg = false;
        SysScene.DestroyBannerRectangle();
        CommandsDictAll.Clear();
        playingSsaeList.Clear();
        pauseCategoryDict.Clear();
        useItemFlg = false;
        draggingThumb.Ssae = null;
        getItemFlg = false;
        removeItemFlg = false;
        fullItemFlg = false;
        cmdJoukenPartsLog.Clear();
        itemPanelPos.Clear();
        multiJoukenFlag.Clear();
        counter = 0;
        collisionUsedList.Clear();
        waitCommandsList.Clear();
        lockInput = false;
        lockBackKey = false;
        escapeNextFrame = false;
        stageState = 0;
        startAtKomaInfoList.Clear();

        if (AppHelper.GetIsStage(SysScene.CurrentSceneName))
        {
            SysScene.GameSceneManager.Initialize(SysScene, null);
        }

        for (int i = 0; i < SysScene.UsingSspjList.Count; i++)
        {
            Debug.Log(SysScene.UsingSspjList[i]);
            foreach (KeyValuePair<string, SsaeData> pair in SsaeDict)
            {
                if (SysScene.SsaeSettingsListProp.GetData(SysScene.UsingSspjList[i], pair.Key) == null)
                    continue;
                applySsaeSettings(SysScene.SsaeSettingsListProp.GetData(SysScene.UsingSspjList[i], pair.Key), pair.Value.Ssae);
            }
        }

        obtainedItems.Clear();

        if (AppHelper.GetIs4komaView(SysScene.CurrentSceneName))
        {
            SysScene.YonkomaViewSceneManager.SetTexture();
        }
    }

    protected void applySsaeSettings(SsaeSettings stg, Script_SpriteStudio_Root ssr)
    {
        ssr.AnimationPlay(-1, -1, -1, 0.0f, Script_SpriteStudio_Root.PlayStyle.NO_CHANGE, string.Empty, int.MinValue, string.Empty, int.MaxValue);
        addPlayingSsaeList(ssr.name);

        //最初に表示しないものは非表示にして停止
        if (!stg.IsFirst)
        {
            ssr.HideSetForce(0, true, false);
            ssr.AnimationStop();
        }
    }

    bool joukenContainCheck(SsaeData currentSsaeData, string jouken, out string target)
    {
        for (int i = 0; i < currentSsaeData.CommandsKeyDict.Count; i++)
        {
            string com = currentSsaeData.CommandsKeyDict[i];

            if (!CommandsDictAll.ContainsKey(com))
                continue;

            if (CommandsDictAll[com].CmdGroup == null)
                continue;

            if (CommandsDictAll[com].CmdGroup.jouken == null)
                continue;

            if (CommandsDictAll[com].CmdGroup.jouken.CompareTo(jouken) == 0)
            {
                target = CommandsDictAll[com].CmdGroup.target;
                if (target == null)
                {
                    string[] cmdKeyList = com.Split('/');
                    Debug.Log("「" + cmdKeyList[0] + "」の「" + cmdKeyList[1] + "」の" + cmdKeyList[3] + "フレーム目のユーザーデータで条件「" + CommandsDictAll[com].CmdGroup.jouken + "」のtargetが指定されていません");
                }
                return true;
            }
        }
        target = string.Empty;
        return false;
    }

    /// <summary>
    /// 指定コマで開始するアニメーションを再生
    /// </summary>
    public void StartAtKomaCheck(int koma)
    {
        int komaNo = koma + 1;
        for (int i = 0; i < startAtKomaInfoList.Count; i++)
        {
            if (startAtKomaInfoList[i].StartAtKoma == komaNo)
            {
                Command cmd = startAtKomaInfoList[i].Cmd;
                PlaySsaeAnimeFromUserData(startAtKomaInfoList[i].CmdKey, cmd.target, cmd.animeName, cmd.loop, cmd.startOffset, cmd.visibleAtEnd, cmd.endOffset);
                startAtKomaInfoList.RemoveAt(i);
                i--;
            }
        }
    }

    public void Update()
    {
        if (this.currentFrame == int.MaxValue)
            this.currentFrame = 0;
        else
            this.currentFrame++;

        if (AppHelper.GetIsStage(SysScene.CurrentSceneName)) { 
        
            if (!waitAndSetHintText())
                return;

            if(!rewardVideoChecked)
            {
                Debug.Log("動画180426_1");
                if (SysScene.IsRewarded)
                {
                    SysScene.IsRewarded = false;
                    Time.timeScale = 1.0f;
                    int stageNo = AppHelper.GetStageNoFromStageName(SysScene.CurrentSceneName);
                    UserData.HintData hintData = AppHelper.GetUserData().HintDataList[stageNo];
                    hintData.hintState[SysScene.RewardHintNo] = UserData.HintState.Unlock;
                    if (hintData.hintState.Count > SysScene.RewardHintNo + 1 &&
                        hintData.hintState[SysScene.RewardHintNo + 1] == UserData.HintState.Hide)
                    {
                        hintData.hintState[SysScene.RewardHintNo + 1] = UserData.HintState.Lock;
                    }

                    SysScene.RewardVideoEndFlag = true;
                    SysScene.IsRewardVideoFailed = false;
                    rewardVideoChecked = true;

                    Debug.Log("動画180426_2");
                }
                else if (SysScene.IsRewardVideoFailed)
                {
                    SysScene.IsRewardVideoFailed = false;
                    Time.timeScale = 1.0f;
                    var adCancelSsae = SysScene.GameSceneManager.GetAdCancelSsae();
                    Debug.Log("adCancelSsae = " + adCancelSsae.name);
                    PlaySsaeAnime(adCancelSsae, string.Empty, 1, 0, 0);

                    SysScene.RewardVideoEndFlag = true;
                    rewardVideoChecked = true;

                    Debug.Log("動画180426_3");
                }

            }

        }


        if (state == State.None)
            return;

        useItemFlg = false;
        touchFlg = false;
        fullItemFlg = false;
        getItemFlg = false;
        removeItemFlg = false;
        cmdJoukenPartsLog.Clear();

        //playingSsaeListに存在しないSsaeは全てAnimationStop()する
        foreach (KeyValuePair<string, SsaeData> pair in SsaeDict)
        {
            if (pair.Value.Ssae.StatusIsPlaying && !playingSsaeList.Contains(pair.Key))
                pair.Value.Ssae.AnimationStop();
        }

        //アイテムのドラッグチェックを行う
        if (Input.GetMouseButton(0) && !pauseCategoryDict.ContainsKey("Game"))
            itemDragCheck();

        foreach (KeyValuePair<string, WaitCommandData> waitCommandsData in waitCommandsList)
        {
            WaitCommandData data = waitCommandsData.Value;
            if (!data.IsNumData)
                continue;

            string[] cmdKeyList = waitCommandsData.Key.Split('/');
            string target = cmdKeyList[0];

            if (!SsaeDict.ContainsKey(target))
                continue;

            SsaeData currentSsaeData = SsaeDict[target];
            currentSsaeData.State = data.State;
            SsaeDict[target] = currentSsaeData;

            waitCommandsData.Value.WaitForRemove = true;
        }

        foreach (KeyValuePair<string, WaitCommandData> waitCommandsData in waitCommandsList)
        {
            WaitCommandData data = waitCommandsData.Value;

            string[] cmdKeyList = waitCommandsData.Key.Split('/');
            string target = cmdKeyList[0];

            if (!SsaeDict.ContainsKey(target))
                continue;

            SsaeData currentSsaeData = SsaeDict[target];

            if (pauseCategoryDict.ContainsKey(currentSsaeData.PauseCategory))
                continue;

            //コマの確認
            int komaCurrent = SysScene.GameSceneManager.GetKomaCurrent();
            if (currentSsaeData.Koma != 0)
            {
                //同じコマじゃなかったらポーズを設定
                if(currentSsaeData.Koma != komaCurrent)
                {
                    currentSsaeData.Ssae.AnimationPause(true);
                    continue;
                }
                else
                {
                    //ポーズの解除
                    currentSsaeData.Ssae.AnimationPause(false);
                }
            }

            if (currentSsaeData.Ssae.FlagHideForce)
                continue;

            switch (data.Jouken)
            {
                case "escape":
                    {
                        var target_this = CommandsDictAll[waitCommandsData.Key].CmdGroup.target;
                        if (target_this == null)
                            break;
                        if(!escapeStack.ContainsKey(target_this))
                        {
                            Debug.Log("180425_escape時の処理が設定された : " + waitCommandsData.Key);
                            escapeStack.Add(target_this, waitCommandsData.Key);
                        }
                    }
                    break;

                case "default":
                    {
                        doCommands(waitCommandsData.Key);
                        Debug.Log("180511_default " + waitCommandsData.Key);
                        waitCommandsData.Value.WaitForRemove = true;
                        break;
                    }
                case "touch":
                    {
                        if (Input.GetMouseButtonUp(0))
                        {
                            if (currentSsaeData.Ssae.name.CompareTo("mainmenu_bt_title") == 0)
                            {
                                Debug.Log("");
                            }
                        }

                        if (draggingThumb.Ssae != null)
                            break;
                        if (touchFlg)
                            break;
                        if (useItemFlg)
                            break;

                        if (Input.GetMouseButtonUp(0))
                        {
                            if (!SsaeDict.ContainsKey(target))
                                break;

                            //当たり判定チェック
                            bool check = touchCheck(currentSsaeData, waitCommandsData.Key);

                            if (check)
                                touchFlg = doCommands(waitCommandsData.Key);
                        }
                    }
                    break;
                case "useItem":
                    {
                        if (Input.GetMouseButtonUp(0))
                        {
                            Debug.Log("");
                        }

                        if (touchFlg)
                            break;
                        if (useItemFlg)
                            break;

                        if (Input.GetMouseButtonUp(0))
                        {
                            string key = itemUseCheck(currentSsaeData);
                            if (key.Length > 0)
                                useItemFlg = doCommands(key);
                        }
                    }
                    break;

                default:
                    break;
            }

        }

        if(escapeNextFrame)
        {
            escapeNextFrame = false;
            if (UnityEngine.Application.platform == RuntimePlatform.Android ||
            UnityEngine.Application.platform == RuntimePlatform.OSXEditor)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    if (escapeStack.Count > 0)
                    {
                        if (escapeStack.ContainsKey(currentBackKeyTarget))
                        {
                            var waitCommandsKey = escapeStack[currentBackKeyTarget];
                            string[] cmdKeyList = waitCommandsKey.Split('/');
                            var ssd = SsaeDict[cmdKeyList[0]];

                            if (!pauseCategoryDict.ContainsKey(ssd.PauseCategory))
                            {
                                doCommands(waitCommandsKey);
                            }

                            Debug.Log("180425_escapeが押された : " + waitCommandsKey);
                        }

                    }
                    return;
                }
            }
        }

        if (!lockBackKey)
            escapeNextFrame = true;

        if (Input.GetMouseButtonUp(0))
        {
            bool wasDraggingInitialize = false;
            if (draggingThumb.Ssae == null)
                wasDraggingInitialize = true;

            dispItemItemPanelThumb();
            if (!wasDraggingInitialize)
                draggingThumb = ThumbnailData.DefaultValue();
        }

        if (getItemFlg)
        {
            //当たり判定以外の変化を反映
            commandAllCheck("getItem");
        }

        if (removeItemFlg && obtainedItems.Count == 0)
        {
            //当たり判定以外の変化を反映
            commandAllCheck("removeItem");
        }

        if (fullItemFlg)
        {
            //当たり判定以外の変化を反映
            commandAllCheck("fullItem");
        }

        //ここで削除したコマンドを消す
        Dictionary<string, WaitCommandData> tempDict = new Dictionary<string, WaitCommandData>();
        foreach (KeyValuePair<string, WaitCommandData> waitCommandsData in waitCommandsList)
        {
            if (!waitCommandsData.Value.WaitForRemove)
                tempDict.Add(waitCommandsData.Key, waitCommandsData.Value);
        }
        waitCommandsList.Clear();
        waitCommandsList = tempDict;

        if (SysScene.RewardVideoEndFlag)
        {
            showHint();
            SysScene.RewardVideoEndFlag = false;
            SystemScene.SoundManager.CancelPauseBGM();
        }

        foreach (var pair in pauseCategoryDict)
        {
            SysScene.DbgDisp.AddDisplayString(pair.Key, pair.Value.ToString());
        }

        SysScene.DbgDisp.AddDisplayString("lockInput", lockInput.ToString());
        SysScene.DbgDisp.AddDisplayString("lockBackKey", lockBackKey.ToString());
        SysScene.DbgDisp.AddDisplayString("カウント", counter.ToString());
        if (SsaeDict.ContainsKey("window_menu"))
        {
            SysScene.DbgDisp.AddDisplayString("window_menuのフレーム", SsaeDict["window_menu"].Ssae.FrameNoNow.ToString());
        }
        SysScene.DbgDisp.AddDisplayString("currentBackKeyTarget", currentBackKeyTarget);
    }


    void commandAllCheck(string jkn)
    {
        List<SsaeData> tempList = new List<SsaeData>(this.SsaeDict.Values);
        for (int i = 0; i < tempList.Count; i++)
        {
            SsaeData currentSsaeData = tempList[i];
            if (pauseCategoryDict.ContainsKey(currentSsaeData.PauseCategory))
                continue;
            for (int j = 0; j < currentSsaeData.CommandsKeyDict.Count; j++)
            {
                string com = currentSsaeData.CommandsKeyDict[j];

                if (com.Length == 0)
                    continue;

                if (!this.CommandsDictAll.ContainsKey(com))
                    continue;

                if (CommandsDictAll[com].CmdGroup == null)
                    continue;

                if (CommandsDictAll[com].CmdGroup.jouken == null)
                    continue;

                if (CommandsDictAll[com].CmdGroup.jouken.CompareTo(jkn) != 0)
                    continue;

                doCommands(com);
            }
        }
    }

    bool isThumbnail(string name)
    {
        if (name.Contains(ThumbName))
            return true;
        return false;
    }

    /// <summary>
    /// アイテムをアイテムウインドウに載せる
    /// </summary>
    /// <param name="itemName"></param>
    void getItem(string itemName)
    {
        if (obtainedItems.ContainsKey(itemName))
            return;

        string itemWindowThumbName = getItemWindowThumbName(itemName);
        if (!itemWindowThumbnailList.ContainsKey(itemWindowThumbName))
        {
            Debug.Log(itemName + "のアイテムウインドウ用サムネイル" + itemWindowThumbName + "がありません");
            return;
        }

        if (obtainedItems.Count == 0)
        {
            obtainedItems.Add(itemName, false);//アイテムウインドウにおく
        }
        else
        {
            if (obtainedItems.Count + 1 > itemMax)
            {
                fullItemFlg = true;
                return;
            }
            else
                obtainedItems.Add(itemName, true);
        }

        itemThumbNameInItemWindow = itemWindowThumbName;
        getItemFlg = true;
    }

    string getThumbName(string itemName)
    {
        return itemName + ThumbName;
    }

    string getItemWindowThumbName(string itemName)
    {
        return itemName + ItemWindowThumbName;
    }

    /// <summary>
    /// アイテムパネルにサムネイルを配置する（リスト更新後）
    /// </summary>
    void dispItemItemPanelThumb()
    {
        int slot = 0;
        foreach (KeyValuePair<string, bool> pair in obtainedItems)
        {
            if (!pair.Value)
            {
                ++slot;
                continue;
            }

            string thumbName = getThumbName(pair.Key);
            if (thumbnailParent == null)
                thumbnailParent = thumbnailList[thumbName].Ssae.transform.parent;

            thumbnailList[thumbName].Ssae.gameObject.SetActive(true);
            thumbnailList[thumbName].Ssae.transform.parent = itemPanelPos[slot];
            thumbnailList[thumbName].Ssae.transform.localPosition = thumbnailDefault;

            ++slot;
        }
    }

    /// <summary>
    /// アイテムウインドウのサムネイルを非表示にする
    /// </summary>
    void hideItemWindowThumb()
    {
        if (!itemWindowThumbnailList.ContainsKey(itemThumbNameInItemWindow))
            return;
        itemWindowThumbnailList[itemThumbNameInItemWindow].gameObject.SetActive(false);
        itemThumbNameInItemWindow = string.Empty;
    }

    /// <summary>
    /// placement所属にした上で（親参照をwindowItemPosにして）アクティブにする
    /// </summary>
    void dispItemWindowThumb()
    {
        itemWindowThumbnailList[itemThumbNameInItemWindow].gameObject.SetActive(true);
        itemWindowThumbnailList[itemThumbNameInItemWindow].transform.parent = windowItemPos;
        itemWindowThumbnailList[itemThumbNameInItemWindow].transform.localPosition = thumbnailDefault;

    }

    protected void addPlayingSsaeList(string name)
    {
        if (!playingSsaeList.Contains(name))
        {
            playingSsaeList.Add(name);
        }
    }

    /// <summary>
    /// userDataから自動で再生
    /// </summary>
    public void PlaySsaeAnimeFromUserData(string cmdKey, string animPrefabName, string animeName = "", int loop = 0, int startOffset = int.MinValue, bool visibleAtEnd = true, int endOffset = int.MinValue)
    {
        if (!SsaeDict.ContainsKey(animPrefabName))
        {

            string[] cmdKeyList = cmdKey.Split('/');
            Debug.Log("「" + cmdKeyList[0] + "」の「" + cmdKeyList[1] + "」の" + cmdKeyList[3] + "フレーム目のユーザーデータ内の「" + animPrefabName + "」という名前のssaeがありません");
            return;
        }

        PlaySsaeAnime(SsaeDict[animPrefabName].Ssae, animeName, loop, startOffset, endOffset);
        SsaeData temp = SsaeDict[animPrefabName];
        temp.LastAnimeCommandId = cmdKey;
        SsaeDict[animPrefabName] = temp;

        //visibleAtEndがfalseならアニメーション終了時に不可視に設定する
        if (!visibleAtEnd)
        {
            System.Action action = new System.Action(() =>
            {
                SsaeDict[animPrefabName].Ssae.HideSetForce(0, true, false);
            });

            CommandInfo temp2 = CommandsDictAll[cmdKey];
            temp2.OnEndAnime = action;
            CommandsDictAll[cmdKey] = temp2;
        }

        addPlayingSsaeList(animPrefabName);
    }

    /// <summary>
    /// アニメーションを再生
    /// </summary>
    /// <param name="ssr"></param>
    /// <param name="animeName"></param>
    /// <param name="loop"></param>
    public static void PlaySsaeAnime(Script_SpriteStudio_Root ssr, string animeName = "", int loop = 0, int startOffset = int.MinValue, int endOffset = int.MinValue)
    {
        int any = -1;

        if (animeName != null && animeName.Length > 0)
        {
            Debug.Log(animeName);
            Debug.Log(ssr.name);
            any = ssr.IndexGetAnimation(animeName);
        }


        if (ssr.name.CompareTo("window_menu") == 0)
        {
            Debug.Log("");
        }

        ssr.HideSetForce(0, false, false);
        ssr.AnimationPlay(any, loop, 0, 0.0f, Script_SpriteStudio_Root.PlayStyle.NO_CHANGE, string.Empty, startOffset, string.Empty, endOffset);
    }

    protected void stopAnime(string ssaeName)
    {
        if (!SsaeDict.ContainsKey(ssaeName))
            return;
        Script_SpriteStudio_Root playingSsae = SsaeDict[ssaeName].Ssae;
        playingSsae.AnimationStop();
        if (playingSsaeList.Contains(playingSsae.name))
        {
            playingSsaeList.Remove(playingSsae.name);
        }
    }

    SsaeData getSsaeDataFromSsae(Script_SpriteStudio_Root ssae)
    {
        if (ssae == null)
            return SsaeData.DefaultValue();
        if (!SsaeDict.ContainsKey(ssae.name))
            return SsaeData.DefaultValue();
        return SsaeDict[ssae.name];
    }

    /// <summary>
    /// コマンド実行
    /// </summary>
    /// <param name="cmdKey"></param>
    /// <returns></returns>
    bool doCommands(string cmdKey)
    {
        List<Command> playAnimeList = new List<Command>();
        bool doSomething = false;
        for (int j = 0; j < CommandsDictAll[cmdKey].CmdGroup.commands.Length; ++j)
        {
            Command cmd = CommandsDictAll[cmdKey].CmdGroup.commands[j];

            if (cmd.ifState != null)
            {
                if (cmd.reference == null)
                {
                    string[] cmdKeyList = cmdKey.Split('/');
                    Debug.Log("「" + cmdKeyList[0] + "」の「" + cmdKeyList[1] + "」の" + cmdKeyList[3] + "フレーム目のユーザーデータでstateを参照するssae名がreferenceとして設定されていません");
                    return false;
                }
                if (!SsaeDict.ContainsKey(cmd.reference))
                {
                    string[] cmdKeyList = cmdKey.Split('/');
                    Debug.Log("「" + cmdKeyList[0] + "」の「" + cmdKeyList[1] + "」の" + cmdKeyList[3] + "フレーム目のユーザーデータのreferenceで指定されたssae(" + cmd.reference + ")がありません");
                    return false;
                }
                int compState = SsaeDict[cmd.reference].State;

                bool matched = false;
                if (cmd.ifState.Contains("+"))
                {
                    int cmdState = cmd.ifState.Replace("+", string.Empty).ToInt();
                    if (cmdState <= compState)
                        matched = true;
                }
                else if (cmd.ifState.Contains("-"))
                {
                    int cmdState = cmd.ifState.Replace("-", string.Empty).ToInt();
                    if (cmdState >= compState)
                        matched = true;
                }
                else
                {
                    if (cmd.ifState.ToInt() == compState)
                        matched = true;
                }

                if (matched)
                {
                    outputDebugComment(CommandsDictAll[cmdKey].CmdGroup, cmdKey, true, cmd.target);
                    doComm(cmd, cmdKey);

                    if (cmd.command.CompareTo("playAnime") == 0)
                        playAnimeList.Add(cmd);
                    doSomething = true;
                }
            }
            else if (cmd.ifStateNot != null)
            {
                if (cmd.reference == null)
                {
                    string[] cmdKeyList = cmdKey.Split('/');
                    Debug.Log("「" + cmdKeyList[0] + "」の「" + cmdKeyList[1] + "」の" + cmdKeyList[3] + "フレーム目のユーザーデータでstateを参照するssae名がreferenceとして設定されていません");
                    return false;
                }
                if (!SsaeDict.ContainsKey(cmd.reference))
                {
                    string[] cmdKeyList = cmdKey.Split('/');
                    Debug.Log("「" + cmdKeyList[0] + "」の「" + cmdKeyList[1] + "」の" + cmdKeyList[3] + "フレーム目のユーザーデータのreferenceで指定されたssae(" + cmd.reference + ")がありません");
                    return false;
                }
                int compState = SsaeDict[cmd.reference].State;

                bool matched = false;
                if (cmd.ifStateNot.Contains("+"))
                {
                    int cmdState = cmd.ifStateNot.Replace("+", string.Empty).ToInt();
                    if (cmdState <= compState)
                        matched = true;
                }
                else if (cmd.ifStateNot.Contains("-"))
                {
                    int cmdState = cmd.ifStateNot.Replace("-", string.Empty).ToInt();
                    if (cmdState >= compState)
                        matched = true;
                }
                else
                {
                    if (cmd.ifStateNot.ToInt() == compState)
                        matched = true;
                }

                if (!matched)
                {
                    outputDebugComment(CommandsDictAll[cmdKey].CmdGroup, cmdKey, true, "noInfo");
                    doComm(cmd, cmdKey);
                    if (cmd.command.CompareTo("playAnime") == 0)
                        playAnimeList.Add(cmd);
                    doSomething = true;
                }
            }
            else if (cmd.ifFlag != null)
            {
                string[] flags = cmd.ifFlag.Split('/');

                bool allOk = true;
                for (int i = 0; i < flags.Length; i++)
                {
                    if (multiJoukenFlag.Count <= i)
                    {
                        allOk = false;
                        break;
                    }

                    if (!multiJoukenFlag.Contains(flags[i]))
                    {
                        allOk = false;
                        break;
                    }
                }

                if (allOk)
                {
                    outputDebugComment(CommandsDictAll[cmdKey].CmdGroup, cmdKey, true, "noInfo");
                    doComm(cmd, cmdKey);
                    if (cmd.command.CompareTo("playAnime") == 0)
                        playAnimeList.Add(cmd);
                    doSomething = true;
                }
            }
            else if (cmd.ifFlagAny != null)
            {
                string[] flags = cmd.ifFlagAny.Split('/');

                bool anyOk = false;
                for (int i = 0; i < flags.Length; i++)
                {
                    if (multiJoukenFlag.Contains(flags[i]))
                    {
                        anyOk = true;
                        break;
                    }
                }

                if (anyOk)
                {
                    outputDebugComment(CommandsDictAll[cmdKey].CmdGroup, cmdKey, true, "noInfo");
                    doComm(cmd, cmdKey);
                    if (cmd.command.CompareTo("playAnime") == 0)
                        playAnimeList.Add(cmd);
                    doSomething = true;
                }
            }
            else if (cmd.ifFlagNot != null)
            {
                string[] flags = cmd.ifFlagNot.Split('/');

                bool allOk = true;
                for (int i = 0; i < flags.Length; i++)
                {
                    if (multiJoukenFlag.Count <= i)
                    {
                        allOk = false;
                        break;
                    }

                    if (!multiJoukenFlag.Contains(flags[i]))
                    {
                        allOk = false;
                        break;
                    }
                }

                if (!allOk)
                {
                    outputDebugComment(CommandsDictAll[cmdKey].CmdGroup, cmdKey, true, "noInfo");
                    doComm(cmd, cmdKey);
                    if (cmd.command.CompareTo("playAnime") == 0)
                        playAnimeList.Add(cmd);
                    doSomething = true;
                }
            }
            else if (cmd.ifFlagAllNot != null)
            {
                string[] flags = cmd.ifFlagAllNot.Split('/');

                bool allOk = true;
                for (int i = 0; i < flags.Length; i++)
                {
                    if (multiJoukenFlag.Contains(flags[i]))
                    {
                        allOk = false;
                        break;
                    }
                }

                if (allOk)
                {
                    outputDebugComment(CommandsDictAll[cmdKey].CmdGroup, cmdKey, true, "noInfo");
                    doComm(cmd, cmdKey);
                    if (cmd.command.CompareTo("playAnime") == 0)
                        playAnimeList.Add(cmd);
                    doSomething = true;
                }
            }
            else if (cmd.ifFlagOrder != null)
            {
                string[] flags = cmd.ifFlagOrder.Split('/');

                bool allOk = true;
                for (int i = 0; i < flags.Length; i++)
                {
                    if (multiJoukenFlag.Count <= i)
                    {
                        allOk = false;
                        break;
                    }

                    if (multiJoukenFlag[i].CompareTo(flags[i]) != 0)
                    {
                        allOk = false;
                        break;
                    }
                }

                if (allOk)
                {
                    outputDebugComment(CommandsDictAll[cmdKey].CmdGroup, cmdKey, true, "noInfo");
                    doComm(cmd, cmdKey);
                    if (cmd.command.CompareTo("playAnime") == 0)
                        playAnimeList.Add(cmd);
                    doSomething = true;
                }
            }
            else if (cmd.ifCount != null)
            {
                bool result = false;
                if (cmd.ifCount.Contains("+"))
                {
                    int num = cmd.ifCount.Replace("+", string.Empty).ToInt();
                    if (num <= counter)
                        result = true;
                }
                else if (cmd.ifCount.Contains("-"))
                {
                    int num = cmd.ifCount.Replace("-", string.Empty).ToInt();
                    if (num >= counter)
                        result = true;
                }
                else
                {
                    if (cmd.ifCount.ToInt() == counter)
                        result = true;
                }

                if (result)
                {
                    outputDebugComment(CommandsDictAll[cmdKey].CmdGroup, cmdKey, true, "noInfo");
                    doComm(cmd, cmdKey);
                    if (cmd.command.CompareTo("playAnime") == 0)
                        playAnimeList.Add(cmd);
                    doSomething = true;
                }
            }
            else if (cmd.ifItemNum != null)
            {
                int num = obtainedItems.Count;
                bool result = false;
                if (cmd.ifItemNum.Contains("+"))
                {
                    int userInput = cmd.ifItemNum.Replace("+", string.Empty).ToInt();
                    if (userInput <= num)
                        result = true;
                }
                else if (cmd.ifItemNum.Contains("-"))
                {
                    int userInput = cmd.ifItemNum.Replace("-", string.Empty).ToInt();
                    if (userInput >= num)
                        result = true;
                }
                else
                {
                    if (cmd.ifItemNum.ToInt() == num)
                        result = true;
                }

                if (result)
                {
                    outputDebugComment(CommandsDictAll[cmdKey].CmdGroup, cmdKey, true, "noInfo");
                    doComm(cmd, cmdKey);
                    if (cmd.command.CompareTo("playAnime") == 0)
                        playAnimeList.Add(cmd);
                    doSomething = true;
                }
            }
            else if (cmd.ifStageState != null)
            {
                if (stageState == cmd.ifStageState.ToInt())
                {
                    doComm(cmd, cmdKey);
                    if (cmd.command.CompareTo("playAnime") == 0)
                        playAnimeList.Add(cmd);
                    doSomething = true;
                }
            }
            else if (cmd.ifSoundSetting != 0)
            {
                bool result = false;
                if (cmd.ifSoundSetting == 1)
                {
                    if (AppHelper.GetUserData().SoundOnFlg)
                        result = true;
                }
                else if (cmd.ifSoundSetting == 2)
                {
                    if (!AppHelper.GetUserData().SoundOnFlg)
                        result = true;
                }

                if (result)
                {
                    doComm(cmd, cmdKey);
                    if (cmd.command.CompareTo("playAnime") == 0)
                        playAnimeList.Add(cmd);
                    doSomething = true;
                }
            }
            else
            {
                outputDebugComment(CommandsDictAll[cmdKey].CmdGroup, cmdKey, true, cmd.target);
                doComm(cmd, cmdKey);
                if (cmd.command.CompareTo("playAnime") == 0)
                    playAnimeList.Add(cmd);
                doSomething = true;
            }
        }

        for (int i = 0; i < playAnimeList.Count; ++i)
        {
            var cmd2 = playAnimeList[i];

            if (cmd2.startAtKoma != 0)
            {
                Debug.Log(cmd2.target);
                startAtKomaInfoList.Add(new StartAtKomaInfo { StartAtKoma = cmd2.startAtKoma, Cmd = cmd2, CmdKey = cmdKey });
            }
            else
            {
                string target = playAnimeList[i].target;
                if (target.CompareTo("target_this") == 0)
                {
                    string[] cmdKeyList = cmdKey.Split('/');
                    target = cmdKeyList[0];
                }

                if(target.CompareTo("stage028_003_03_3to4_item2") == 0)
                {
                    Debug.Log("");
                }

                PlaySsaeAnimeFromUserData(cmdKey, target, playAnimeList[i].animeName, playAnimeList[i].loop, playAnimeList[i].startOffset, playAnimeList[i].visibleAtEnd, playAnimeList[i].endOffset);
            }

        }
        return doSomething;
    }

    void doComm(Command cmd, string cmdKey)
    {
        if (cmd.addFlag != null)
        {
            string[] flags = cmd.addFlag.Split('/');
            for (int i = 0; i < flags.Length; i++)
            {
                if (multiJoukenFlag.Contains(flags[i]))
                    continue;
                multiJoukenFlag.Add(flags[i]);
                SysScene.DbgDisp.AddDisplayString(("flag " + flags[i]), "Added");
            }
        }
        if (cmd.addCount != 0)
        {
            counter += cmd.addCount;
        }
        if (cmd.removeFlag != null)
        {
            string[] flags = cmd.removeFlag.Split('/');
            for (int i = 0; i < flags.Length; i++)
            {
                multiJoukenFlag.Remove(flags[i]);
                SysScene.DbgDisp.AddDisplayString("flag " + flags[i], "removed");
            }
        }

        string cmdName = cmd.command;

        switch (cmdName)
        {
            case "playAnime":
                break;
            case "stopAnime":
                {
                    if (cmd.target.CompareTo("target_this") == 0)
                    {
                        string[] cmdKeyList = cmdKey.Split('/');
                        stopAnime(cmdKeyList[0]);
                    }
                    else if (!SsaeDict.ContainsKey(cmd.target))
                    {
                        Debug.Log(cmd.target + "という名前のssaeデータがありません");
                    }
                    else
                    {
                        stopAnime(cmd.target);
                    }
                    break;
                }
            case "pauseAnime":
                {
                    if (!SsaeDict.ContainsKey(cmd.target))
                    {
                        Debug.Log(cmd.target + "という名前のssaeデータがありません");
                    }
                    else
                    {
                        SsaeDict[cmd.target].Ssae.AnimationPause(true);
                    }
                    break;
                }
            case "getItem":
                {
                    getItem(cmd.target);
                    break;
                }
            case "removeItem":
                {
                    if (obtainedItems.ContainsKey(cmd.target))
                    {
                        obtainedItems.Remove(cmd.target);
                        Debug.Log("remove " + cmd.target);
                        SysScene.DbgDisp.AddDisplayString(("item " + cmd.target), "removed");
                        removeItemFlg = true;

                        if (removeItemFlg && obtainedItems.Count == 0)
                        {
                            removeItemFlg = false;
                            //当たり判定以外の変化を反映
                            commandAllCheck("removeItem");
                        }
                    }
                    else
                    {
                        Debug.Log(cmd.target + "という名前のアイテムを持っていません");
                    }
                    break;
                }
            case "changeScene":
                {
                    string sceneName = cmd.target;
                    Debug.Log("ChangeScene " + sceneName);
                    bool isChange = SysScene.ChangeScene(sceneName);
                    if (isChange)
                        lockInput = false;
                    break;
                }
            case "changeSceneFromStageSelect":
                SysScene.StgSelectSceneManager.ChangeSceneFromStageSelect(cmd.target.ToInt(), false);
                break;
            case "yonkomaView":
                SysScene.StgSelectSceneManager.ChangeSceneFromStageSelect(cmd.target.ToInt(), true);
                break;
            case "hideAnime":
                if (cmd.target == null)
                {
                    Debug.Log("hideAnimeにtargetを設定してください");
                }
                else if(cmd.target.CompareTo("target_this") == 0)
                {
                    string[] cmdKeyList = cmdKey.Split('/');

                    SsaeDict[cmdKeyList[0]].Ssae.HideSetForce(0, true, false);
                }
                else if (!SsaeDict.ContainsKey(cmd.target))
                {
                    Debug.Log(cmd.target + "という名前のssaeデータがありません");
                }
                else SsaeDict[cmd.target].Ssae.HideSetForce(0, true, false);
                break;
            case "showAnime":
                if (!SsaeDict.ContainsKey(cmd.target))
                {
                    Debug.Log(cmd.target + "という名前のssaeデータがありません");
                }
                else SsaeDict[cmd.target].Ssae.HideSetForce(0, false, false);
                break;
            case "hideAndStopAnime":
                if (cmd.target == null)
                {
                    Debug.Log("hideAndStopAnimeにtargetを設定してください");
                }
                else if (cmd.target.CompareTo("target_this") == 0)
                {
                    string[] cmdKeyList = cmdKey.Split('/');

                    SsaeDict[cmdKeyList[0]].Ssae.HideSetForce(0, true, false);
                    stopAnime(cmdKeyList[0]);
                }
                else if (!SsaeDict.ContainsKey(cmd.target))
                {
                    string[] cmdKeyList = cmdKey.Split('/');
                    Debug.Log(cmdKeyList[0] + "の" + cmdKeyList[1] + "の" + cmdKeyList[3] + "フレーム目 " + cmd.target + "という名前のssaeデータがありません");
                }
                else
                {
                    SsaeDict[cmd.target].Ssae.HideSetForce(0, true, false);
                    stopAnime(cmd.target);
                }

                break;

            case "setPauseSspjTrue":
                {
                    Debug.Log("180326_setPauseSspjTrue cmdKey=" + cmdKey);
                    SetPauseSspj(true, cmd.target);
                    break;
                }
            case "setPauseSspjFalse":
                {
                    Debug.Log("180326_setPauseSspjFalse cmdKey=" + cmdKey);
                    SetPauseSspj(false, cmd.target);
                    break;
                }
            case "lockInput":
                {
                    lockInput = true;
                    break;
                }
            case "unlockInput":
                {
                    lockInput = false;
                    break;
                }
            case "lockBackKey":
                {
                    Debug.Log("180510_lockBackKey");
                    Debug.Log("180510_" + SysScene.CurrentSceneName);
                    Debug.Log("180510_" + cmdKey);
                    lockBackKey = true;
                    break;
                }
            case "unlockBackKey":
                {
                    Debug.Log("180510_unlockBackKey");
                    lockBackKey = false;
                    break;
                }
            case "retry":
                {
                    SysScene.ChangeScene(SysScene.CurrentSceneName);
                    SysScene.DestroyBannerRectangle();
                    break;
                }
            case "openURL":
                {
                    if (cmd.target == null)
                        break;
                    Application.OpenURL(cmd.target);
                    break;
                }
            case "openURLiOS":
#if UNITY_IOS
            if (cmd.target == null)
                break;
            Application.OpenURL(cmd.target);
#endif
                break;
            case "openURLAndroid":
                if (cmd.target == null)
                    break;
                Application.OpenURL(cmd.target);
                break;
            case "playRewardVideo":
                {
                    if (SysScene.RewardBasedVideo == null)
                    {
                        Debug.Log("RewardBasedVideoがnull");
                        SysScene.RequestRewardBasedVideo();
                    }
                    else if (!SysScene.RewardBasedVideo.IsLoaded())
                    {
                        Debug.Log("IsLoaded()がfalse");

                        var Ssae = SysScene.GameSceneManager.GetAdCancelSsae();
                        PlaySsaeAnime(Ssae, string.Empty, 1, 0, 0);

                        SysScene.RequestRewardBasedVideo();
                    }
                    else
                    {
                        rewardVideoChecked = false;
                        
                        SysScene.IsRewardVideoFailed = false;
                        SysScene.RewardVideoEndFlag = false;
                        SysScene.IsRewarded = false;
                        Debug.Log("動画180426_4");
                        SystemScene.SoundManager.PauseBGM();
                        SysScene.RewardBasedVideo.Show();
                    }
                    break;
                }
            case "setRewardHintNo":
                {
                    SysScene.RewardHintNo = cmd.target.ToInt();
                    break;
                }
            case "showHint":
                {
                    showHint();
                    break;
                }
            case "hideHint":
                {
                    for (int i = 0; i < hintList.Count; i++)
                    {
                        if (hintList[i] == null)
                            continue;
                        hintList[i].gameObject.SetActive(false);
                    }
                    break;
                }
            case "requestRectangleBanner":
                {
                    string[] sa = cmd.position.Split(',');
                    if (sa.Length < 2)
                        break;
                    SysScene.RequestBannerRectangle(sa[0].ToInt(), sa[1].ToInt());
                    break;
                }
            case "showRectangleBanner":
                SysScene.SetVisibleBannerRectangle(true);
                break;
            case "hideRectangleBanner":
                SysScene.SetVisibleBannerRectangle(false);
                break;
            case "soundOn":
                SystemScene.SoundManager.SetBGMVolume(1);
                SystemScene.SoundManager.SetSEVolume(1);
                AppHelper.GetUserData().SoundOnFlg = true;
                GameDataInstance.TryLoad().SaveInstanceData();
                break;
            case "soundOff":
                SystemScene.SoundManager.SetBGMVolume(0);
                SystemScene.SoundManager.SetSEVolume(0);
                AppHelper.GetUserData().SoundOnFlg = false;
                GameDataInstance.TryLoad().SaveInstanceData();
                break;
            case "stageClear":
                {
                    SysScene.AnalyticsSetLogEventClearStage(SysScene.CurrentSceneName);
                    stageSuccessFlg = true;
                    stageSuccessCheckFlg = true;
                    SetPauseSspj(true, "Game");
                    SetPauseSspj(true, "Menu");
                    SetPauseSspj(true, "KomaMover");
                    PlaySsaeAnimeFromUserData(cmdKey, SysScene.GameSceneManager.GetStageClearSsae().name, string.Empty, 1, 1);
                    AppHelper.GetUserData().StageClear(SysScene.CurrentSceneName);
                    var stageNo = AppHelper.GetStageNoFromStageName(SysScene.CurrentSceneName);
                    if (stageNo + 1 >= SysScene.GetStageNum())
                    {
                        resultNextButton.gameObject.SetActive(false);
                    }
                    Debug.Log("StageClear");
                    break;
                }
            case "stageClearEnding":
                {
                    SysScene.AnalyticsSetLogEventClearStage(SysScene.CurrentSceneName);
                    PlaySsaeAnimeFromUserData(cmdKey, SysScene.GameSceneManager.GetStageClearEndingSsae().name, string.Empty, 1, 0);
                    AppHelper.GetUserData().StageClear(SysScene.CurrentSceneName);

                    Debug.Log("StageClearEnding");
                    break;
                }
            case "stageFailed":
                {
                    stageSuccessFlg = false;
                    stageSuccessCheckFlg = true;
                    SetPauseSspj(true, "Game");
                    SetPauseSspj(true, "Menu");
                    SetPauseSspj(true, "KomaMover");
                    PlaySsaeAnimeFromUserData(cmdKey, SysScene.GameSceneManager.GetStageFailedSsae().name, string.Empty, 1, 1);
                    var stageNo = AppHelper.GetStageNoFromStageName(SysScene.CurrentSceneName);
                    if (stageNo + 1 >= SysScene.GetStageNum())
                    {
                        resultNextButton.gameObject.SetActive(false);
                    }
                    else if(AppHelper.GetUserData().GetStageStateList()[stageNo+1] == UserData.StageState.Lock)
                    {
                        resultNextButton.gameObject.SetActive(false);
                    }
                    Debug.Log("StageFailed");
                    break;
                }
            case "quitApp":
                Application.Quit();
                break;
            case "setKomaCursorActiveTrue":
                {
                    stageParent = GameObject.Find(SysScene.CurrentSceneName + "(Clone)");
                    YonkomaViewerResourceSettingsList settingList = SysScene.YonkomaViewerResourceSettingsListProp;
                    YonkomaViewerResourceSettings setting = settingList.GetData(SysScene.CurrentSceneName);
                    SysScene.GameSceneManager.SetStageToKomaMover(stageParent, setting.KomaNum, setting.StartKoma);
                    break;
                }
            case "setKomaCursorActiveFalse":
                SysScene.GameSceneManager.SetCursorActive(false);
                break;
            case "postTwitter":
                {
                    string msg = string.Empty;
                    if (stageSuccessFlg)
                        msg = SysScene.TwitterTextListProp.GetData(SysScene.CurrentSceneName).TextSuccess;
                    else
                        msg = SysScene.TwitterTextListProp.GetData(SysScene.CurrentSceneName).TextFailed;
                    Application.OpenURL("http://twitter.com/intent/tweet?text=" + UnityEngine.WWW.EscapeURL(msg));
                }
                break;
            case "nextPage":
                SysScene.StgSelectSceneManager.NextPage();
                break;
            case "prevPage":
                SysScene.StgSelectSceneManager.PrevPage();
                break;
            case "app":
                Application.OpenURL("http://appstore.com/melrorex");
                break;
            case "nextStage":
                {
                    var nextStageName = AppHelper.GetNextStageName(SysScene.CurrentSceneName);
                    Debug.Log(nextStageName);
                    if (nextStageName.Length > 0)
                    {
                        SysScene.ChangeScene(nextStageName);
                        SysScene.DestroyBannerRectangle();
                        SysScene.AnalyticsSetLogEventStartStage(nextStageName);
                    }
                    break;
                }
            case "dispItemToPanel":
                {
                    hideItemWindowThumb();
                    dispItemItemPanelThumb();
                    break;
                }
            case "dispItemToWindow":
                {
                    dispItemWindowThumb();
                    break;
                }
            case "viewerKomaNext":
                SysScene.YonkomaViewSceneManager.NextPage(cmdName, this);
                break;
            case "viewerKomaPrev":
                SysScene.YonkomaViewSceneManager.PrevPage(cmdName, this);
                break;
            case "setCollisionActiveTrue":
                {
                    string[] pr = cmd.target.Split('/');
                    if (pr.Length < 2)
                        break;
                    ColInfo ci = new ColInfo(pr[0], pr[1]);
                    if (collisionUsedList.Contains(ci))
                        collisionUsedList.Remove(ci);
                    break;
                }
            case "setCollisionActiveFalse":
                {
                    string[] pr = cmd.target.Split('/');
                    if (pr.Length < 2)
                        break;
                    ColInfo ci = new ColInfo(pr[0], pr[1]);
                    if (!collisionUsedList.Contains(ci))
                        collisionUsedList.Add(ci);
                    break;
                }
            case "stageKomaNext":
                SysScene.GameSceneManager.StartKomaMoveNext();
                break;
            case "stageKomaPrev":
                SysScene.GameSceneManager.StartKomaMovePrev();
                break;
            case "playSe":
                SystemScene.SoundManager.PlaySE(cmd.target.ToInt());
                break;
            case "playBgm":
                SystemScene.SoundManager.PlayBGM(cmd.target.ToInt());
                break;
            case "playJingle":
                {
                    var jingle = cmd.target.ToInt();
                    SystemScene.SoundManager.PlayJNG(jingle);
                    SystemScene.SoundManager.StartDownBgmVolWhileJng(jingle);
                    break;
                }
            case "stopBgmAll":
                SystemScene.SoundManager.StopBgmAll();
                break;
            case "openWebview":
                {
                    var webViewGameObject = new GameObject("WebViewObject");
                    webViewObject = (WebViewObject)webViewGameObject.AddComponent(typeof(WebViewObject));
                    webViewObject.Init((msg) =>
                    {
                        Debug.Log(msg);
                    });
                    webViewObject.LoadURL(cmd.target);
                    var webViewPosY = (int)(Screen.height * 0.1f);
                    if(LayoutManager.GetIsIPhoneX(Screen.width,Screen.height))
                    {
                        webViewPosY = 300;
                    }
                    webViewObject.SetMargins(0, 0, 0, webViewPosY);
                    webViewObject.SetVisibility(true);
                    if (SysScene.BnrView != null)
                    {
                        SysScene.BnrView.Hide();
                    }

                    break;
                }
            case "closeWebview":
                LocalMono.destroySafety(webViewObject.gameObject);
                if (SysScene.BnrView != null)
                {
                    SysScene.BnrView.Show();
                }
                break;
            case "openedItemPanel":
                {
                    List<string> itemNameList = new List<string>(obtainedItems.Keys);
                    foreach (string itemName in itemNameList)
                    {
                        obtainedItems[itemName] = true;
                    }
                    dispItemItemPanelThumb();
                    break;
                }
            case "setStageState":
                stageState = cmd.target.ToInt();
                SysScene.DbgDisp.AddDisplayString("stageState", stageState.ToString());
                break;
            case "requestBanner":
                SysScene.BnrView.Show();
                break;
            case "eventTutoStart":
                SysScene.AnalyticsSetLogEventTutoStart();
                break;
            case "eventTutoMoveNext":
                SysScene.AnalyticsSetLogEventTutoKomaNext();
                break;
            case "eventTutoMovePrev":
                SysScene.AnalyticsSetLogEventTutoKomaPrev();
                break;
            case "eventTutoOpenCloset":
                SysScene.AnalyticsSetLogEventTutoOpenCloset();
                break;
            case "eventTutoGetItem":
                SysScene.AnalyticsSetLogEventTutoGetItem();
                break;
            case "eventTutoUseItem":
                SysScene.AnalyticsSetLogEventTutoUseItem();
                break;
            case "eventTitleToNext":
                SysScene.AnalyticsSetLogEventTitleToNext();
                break;
            case "setCurrentBackKeyTarget":
                currentBackKeyTarget = cmd.target;
                break;
            default:
                break;
        }
    }

    void showHint()
    {
        int stageNo = AppHelper.GetStageNoFromStageName(SysScene.CurrentSceneName);
        List<UserData.HintData> list = AppHelper.GetUserData().HintDataList;

        HintTextSettingsList hintSettingList = SysScene.HintTextSettingsListProp;

        for (int i = 0; i < hintSettingList.GetHintCountMax(); i++)
        {
            UserData.HintData hintData = list[stageNo];
            switch (hintData.hintState[i])
            {
                case UserData.HintState.Unlock:
                    hintList[i].gameObject.SetActive(true);
                    hintList[i].text = hintSettingList.GetData(SysScene.CurrentSceneName, i).Text;
                    hintBGList[i].HideSetForce(0, false, false);
                    hintBtnList[i].SetActive(false);
                    break;
                case UserData.HintState.Hide:
                    hintBtnList[i].SetActive(false);
                    break;
                case UserData.HintState.Lock:
                    hintBtnList[i].SetActive(true);
                    break;
                case UserData.HintState.None:
                    hintBtnList[i].SetActive(false);
                    break;
                default:
                    break;
            }

        }

    }

    public bool AnimEnd(Script_SpriteStudio_Root InstanceRoot, GameObject ObjectControl)
    {
        if (!SsaeDict.ContainsKey(InstanceRoot.name))
        {
            return true;
        }

        string key = SsaeDict[InstanceRoot.name].LastAnimeCommandId;
        if (CommandsDictAll.ContainsKey(key))
        {
            if (CommandsDictAll[key].OnEndAnime != null)
                CommandsDictAll[key].OnEndAnime();
        }
        return true;
    }

    /// <summary>
    /// ユーザーデーターのリードフレームで呼ばれる処理
    /// </summary>
    public void OnUserDataFrame
    (
        Script_SpriteStudio_Root InstanceRoot,
        string PartsName,
        int PartsID,
        int AnimationNo,
        int FrameNoDecode,
        int FrameNoKeyData,
        Library_SpriteStudio.Data.AttributeUserData Data,
        bool FlagWayBack
    )
    {
        if(InstanceRoot.name.CompareTo("stage028_003_03_3to4_item2") == 0)
        {
            Debug.Log("");
        }

        SsaeData currentSsaeData = SsaeDict[InstanceRoot.name];

        int comp = 0;
        string key;
        if (Data.IsNumber)
        {
            comp = Data.NumberInt;
            key = InstanceRoot.name + "/" + PartsName + "/" + AnimationNo + "/" + FrameNoKeyData + "/" + comp;

            if (!waitCommandsList.ContainsKey(key))
                waitCommandsList.Add(key, new WaitCommandData("number", true, Data.NumberInt));
        }

        key = InstanceRoot.name + "/" + PartsName + "/" + AnimationNo + "/" + FrameNoKeyData + "/" + -1;
        if (key.CompareTo("window_item/root/0/0/-1") == 0)
        {
            Debug.Log("180323");
        }

        CommandGroup tempCmd = null;
        if (CommandsDictAll.ContainsKey(key))
        {
            tempCmd = CommandsDictAll[key].CmdGroup;
        }
        else if (Data.Text.Length > 0)
        {
            #region
            bool hasComError = false;
            try
            {
                tempCmd = JsonUtility.FromJson<CommandGroup>(Data.Text);
            }
            catch (System.Exception e)
            {
                hasComError = true;
                Debug.Log("「" + InstanceRoot.name + "」の「" + PartsName + "」の" + FrameNoKeyData + "フレーム目のユーザーデータに構文エラーがあります");
                Debug.Log(Data.Text);
                Debug.Log(e.ToString());
            }

            if (!hasComError)
            {
                CommandInfo commandInfo = new CommandInfo
                {
                    CmdGroup = tempCmd,
                    ReadedFrame = currentFrame
                };
                if (tempCmd != null)
                {
                    outputDebugComment(tempCmd, key, false);
                    CommandsDictAll.Add(key, commandInfo);

                    if (string.Compare(tempCmd.jouken, "useItem") == 0)
                    {
                        if (tempCmd.target == null)
                        {
                            Debug.Log("「" + InstanceRoot.name + "」の「" + PartsName + "」の" + FrameNoKeyData + "フレーム目のユーザーデータにtargetの設定がありません");
                        }

                        List<int> colKeyList = new List<int>(currentSsaeData.CollidersList.Keys);

                        if (currentSsaeData.CollidersList.Count == 1)
                        {
                            foreach (int id in colKeyList)
                            {
                                CollisionData cd = currentSsaeData.CollidersList[id];
                                cd.Target.Add(tempCmd.target);
                                currentSsaeData.CollidersList[id] = cd;
                            }
                        }
                        else if (currentSsaeData.CollidersList.Count >= 2)
                        {
                            //collisionの指定は必須
                            if (tempCmd.collision == null)
                            {
                                debugMessageOfCollision(InstanceRoot.name, PartsName, FrameNoKeyData, currentSsaeData);
                            }
                            else
                            {
                                foreach (int id in colKeyList)
                                {
                                    if(currentSsaeData.CollidersList[id].Name.CompareTo(tempCmd.collision) == 0)
                                    {
                                        {
                                            CollisionData cd = currentSsaeData.CollidersList[id];
                                            cd.Target.Add(tempCmd.target);
                                            currentSsaeData.CollidersList[id] = cd;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (string.Compare(tempCmd.jouken, "touch") == 0)
                    {
                        if (currentSsaeData.CollidersList.Count >= 2)
                        {
                            //collisionの指定は必須
                            if (tempCmd.collision == null)
                            {
                                debugMessageOfCollision(InstanceRoot.name, PartsName, FrameNoKeyData, currentSsaeData);
                            }

                        }
                    }
                }
            }
            #endregion
        }

        if (tempCmd != null)
        {
            if (!waitCommandsList.ContainsKey(key))
                waitCommandsList.Add(key, new WaitCommandData(tempCmd.jouken, false, 0));

            if (!currentSsaeData.CommandsKeyDict.Contains(key))
                currentSsaeData.CommandsKeyDict.Add(key);
        }


        SsaeDict[InstanceRoot.name] = currentSsaeData;
    }

    void debugMessageOfCollision(string ssaeName, string partsName, int udFrame, SsaeData currentSsae)
    {
        Debug.Log("「" + ssaeName + "」の「" + partsName + "」の" + udFrame + "フレーム目のユーザーデータにcollisionの設定がありません");
        //一覧表示
        string result = string.Empty;

        List<CollisionData> tempList = new List<CollisionData>(currentSsae.CollidersList.Values);
        for (int j = 0; j < tempList.Count; j++)
        {
            if (j >= 1)
                result += ", ";
            result += tempList[j].Name;
        }
        Debug.Log(ssaeName + "に含まれるコリジョン：" + result);
    }

    void outputDebugComment(CommandGroup cmd, string key, bool isJikkou, string target = "noInfo")
    {
        //info取得
        string prefab = string.Empty;
        string parts = string.Empty;
        string frame = string.Empty;
        if (key.Length > 0)
        {
            string[] cmdKeyList = key.Split('/');
            if (cmdKeyList.Length >= 5)
            {
                prefab = cmdKeyList[0];
                parts = cmdKeyList[1];
                frame = cmdKeyList[3];
            }
        }

        string h = string.Empty;
        if (isJikkou)
            h = "【実行】";
        else
            h = "【読み込み】";

        if (cmd.memo != null)
        {
            if (cmd.memo.CompareTo("ポーズ解除") == 0)
            {
                Debug.Log("");
            }

            Debug.Log(h + cmd.memo + " " + prefab + "の" + parts + "の" + frame + "フレーム目 target= " + target + " " + currentFrame);
        }

    }

    bool touchCheck(SsaeData currentSsaeData, string key)
    {
        if (currentSsaeData.Ssae == null)
            return false;

        string hitName = string.Empty;
        if (SysScene.DbgDisp.DebugCheckCollision != null)
            hitName = SysScene.DbgDisp.DebugCheckCollision.gameObject.name;
        bool readyDbgComent = false;
        if (hitName.CompareTo(currentSsaeData.Ssae.name) == 0)
            readyDbgComent = true;

        if (readyDbgComent)
            Debug.Log(hitName + " touchCheck() 1");

        if (lockInput && currentSsaeData.PauseCategory != "Menu" && currentSsaeData.PauseCategory != "HintConf" && currentSsaeData.PauseCategory != "Hint" && currentSsaeData.PauseCategory != "HowToPlay" && currentSsaeData.PauseCategory != "Ending")
            return false;

        if (readyDbgComent)
            Debug.Log(hitName + " touchCheck() 2");

        if (currentSsaeData.Ssae.FlagHideForce)
            return false;

        if (readyDbgComent)
            Debug.Log(hitName + " touchCheck() 3");


        Ray ray = SysScene.MainCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit[] hits = Physics.RaycastAll(ray);

        for (int i = 0; i < hits.Length; i++)
        {
            if (readyDbgComent)
                Debug.Log(hitName + " touchCheck() 4");

            //当たり判定のInstanceIDを取得して、CollidersListのKeyと比較する
            foreach (KeyValuePair<int, CollisionData> pair in currentSsaeData.CollidersList)
            {
                CollisionData cd = pair.Value;

                ColInfo ci = new ColInfo(currentSsaeData.Ssae.name, cd.Name);
                if (collisionUsedList.Contains(ci))
                {
                    continue;
                }

                if (readyDbgComent)
                {
                    Debug.Log(hitName + " touchCheck() 5");
                    Debug.Log("hit[" + i + "] = " + hits[i].collider.GetInstanceID());
                    Debug.Log("pair.key = " + pair.Key);
                }

                if (pair.Key == hits[i].collider.GetInstanceID())
                {
                    if (readyDbgComent)
                    {
                        Debug.Log(hitName + " touchCheck() 6");
                    }

                    //collisionの設定がなければ、該当コマンドと判定
                    if (CommandsDictAll[key].CmdGroup.collision == null)
                    {
                        if (readyDbgComent)
                        {
                            Debug.Log(hitName + " touchCheck() 7");
                        }

                        return true;
                    }
                    else if (CommandsDictAll[key].CmdGroup.collision.CompareTo(hits[i].collider.name) == 0)
                    {
                        //collisionの設定があれば、コライダー名とcollision名が一致していれば、該当コマンドと判定
                        if (readyDbgComent)
                        {
                            Debug.Log(hitName + " touchCheck() 8");
                        }

                        return true;
                    }
                }
            }
        }
        return false;
    }

    //
    //ゲーム内での動作
    //

    void itemDragCheck()
    {
        Ray ray = SysScene.MainCamera.ScreenPointToRay(Input.mousePosition);

        //ドラッグ中でないなら
        if (draggingThumb.Ssae == null)
        {
            RaycastHit[] hits = Physics.RaycastAll(ray);
            for (int i = 0; i < hits.Length; i++)
            {
                //当たり判定のInstanceIDを取得して、ThumbInfoの当たり判定と比較する
                foreach (KeyValuePair<string, ThumbnailData> pair in thumbnailList)
                {
                    if (pair.Value.ColliderId == hits[i].collider.GetInstanceID())
                    {
                        //もし、ドラッグしようとしたものがウインドウ内に存在するなら、除外する
                        if(thumbnailList[pair.Key].Ssae.transform.parent.name.CompareTo("window_item_pos") == 0)
                        {
                            continue;
                        }

                        //Ssaeの現在位置を取得
                        var diffZ = thumbnailList[pair.Key].Ssae.transform.parent.transform.parent.transform.parent.transform.localPosition.z;

                        thumbnailList[pair.Key].Ssae.transform.parent = thumbnailParent;
                        var pos = thumbnailDefault;
                        pos.z += diffZ;
                        thumbnailList[pair.Key].Ssae.transform.localPosition = pos;

                        draggingThumb = thumbnailList[pair.Key];
                    }
                }
            }
        }

        if (draggingThumb.Ssae != null)
        {
            var z = draggingThumb.Ssae.transform.position.z;
            var v3 = ray.origin;
            v3.z = z;
            draggingThumb.Ssae.transform.position = v3;
        }

    }

    /// <summary>
    /// 開いているSsaeをチェックしてuseItemを発動させるコマンドキーを返す
    /// 戻り値がstring.Emptyならnull
    /// </summary>
    string itemUseCheck(SsaeData currentSsaeData)
    {
        if (draggingThumb.Ssae == null)
        {
            return string.Empty;
        }

        {
            Ray ray = SysScene.MainCamera.ScreenPointToRay(Input.mousePosition);

            RaycastHit[] hits = Physics.RaycastAll(ray);
            for (int i = 0; i < hits.Length; i++)
            {
                //当たり判定のInstanceIDを取得して、ThumbInfoの当たり判定と比較する

                if (currentSsaeData.Ssae.FlagHideForce)
                {
                    continue;
                }

                if (lockInput && currentSsaeData.PauseCategory != "Menu" && currentSsaeData.PauseCategory != "HintConf" && currentSsaeData.PauseCategory != "Hint")
                    return string.Empty;

                {
                    foreach (KeyValuePair<int, CollisionData> pair in currentSsaeData.CollidersList)
                    {
                        CollisionData cd = pair.Value;

                        ColInfo ci = new ColInfo(currentSsaeData.Ssae.name, cd.Name);
                        if (collisionUsedList.Contains(ci))
                        {
                            continue;
                        }

                        if (pair.Key == hits[i].collider.GetInstanceID())
                        {
                            for (int j = 0; j < cd.Target.Count; j++)
                            {
                                string itemName = cd.Target[j];

                                string itemThumbName = getThumbName(itemName);
                                Debug.Log(draggingThumb);
                                Debug.Log(draggingThumb.Ssae);
                                Debug.Log(draggingThumb.Ssae.name);

                                if (draggingThumb.Ssae.name.CompareTo(itemThumbName) == 0)
                                {
                                    thumbnailList[itemThumbName].Ssae.gameObject.SetActive(false);
                                    for (int k = 0; k < currentSsaeData.CommandsKeyDict.Count; k++)
                                    {
                                        if (CommandsDictAll.ContainsKey(currentSsaeData.CommandsKeyDict[k]))
                                        {
                                            if (string.Compare(CommandsDictAll[currentSsaeData.CommandsKeyDict[k]].CmdGroup.jouken, "useItem") != 0)
                                                continue;
                                        }

                                        if (!CommandsDictAll.ContainsKey(currentSsaeData.CommandsKeyDict[k]))
                                            continue;

                                        //collisionの設定がなければ、targetで指定したアイテム名が一致していればOK
                                        if (CommandsDictAll[currentSsaeData.CommandsKeyDict[k]].CmdGroup.collision == null)
                                        {
                                            if (CommandsDictAll[currentSsaeData.CommandsKeyDict[k]].CmdGroup.target.CompareTo(itemName) == 0)
                                            {
                                                draggingThumb = ThumbnailData.DefaultValue();
                                                thumbnailList[itemThumbName].Ssae.gameObject.SetActive(false);
                                                return currentSsaeData.CommandsKeyDict[k];
                                            }
                                        }
                                        //collisionの設定があれば、collisionの指定とtargetで指定したアイテム名の参照を行い、OKの場合はコマンドの名前を返す
                                        else if (CommandsDictAll[currentSsaeData.CommandsKeyDict[k]].CmdGroup.collision.CompareTo(cd.Name) == 0)
                                        {
                                            if (CommandsDictAll[currentSsaeData.CommandsKeyDict[k]].CmdGroup.target.CompareTo(itemName) == 0)
                                            {
                                                draggingThumb = ThumbnailData.DefaultValue();
                                                thumbnailList[itemThumbName].Ssae.gameObject.SetActive(false);
                                                return currentSsaeData.CommandsKeyDict[k];
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }

        return string.Empty;
    }

    public void SetStateNone()
    {
        state = State.None;
    }

    public void SetPauseSspj(bool b, string pauseCategory)
    {
        bool okSsae = false;
        foreach (KeyValuePair<string, SsaeData> pair in SsaeDict)
        {
            if (pair.Value.PauseCategory.CompareTo(pauseCategory) == 0)
            {
                if (b)
                {
                    if (!pauseCategoryDict.ContainsKey(pauseCategory))
                    {
                        pair.Value.Ssae.AnimationPause(b);
                    }
                }
                else if(pauseCategoryDict.ContainsKey(pauseCategory) && pauseCategoryDict[pauseCategory] == 1)
                {
                    pair.Value.Ssae.AnimationPause(b);
                }
                okSsae = true;
            }
        }
        if (okSsae)
        {
            if (b)
            {
                if (!pauseCategoryDict.ContainsKey(pauseCategory))
                    pauseCategoryDict.Add(pauseCategory, 1);
                else
                    pauseCategoryDict[pauseCategory]++;

            }
            else
            {
                if (pauseCategoryDict.ContainsKey(pauseCategory))
                {
                    pauseCategoryDict[pauseCategory]--;
                    if (pauseCategoryDict[pauseCategory] <= 0)
                    {
                        pauseCategoryDict.Remove(pauseCategory);
                        SysScene.DbgDisp.AddDisplayString(pauseCategory, "0");
                    }
                }
            }
        }
    }

    bool waitAndSetHintText()
    {
        if (hintTextLoaderList.Any(elem => !elem.IsDone))
            return false;

        if (hintTextLoaderList.Any(elem => elem.HasError))
        {
            return false;
        }

        if (hintList.Count == 0)
        {
            for (int i = 0; i < hintTextLoaderList.Count; i++)
            {
                GameObject hintObject = Instantiate(hintTextLoaderList[i].Resource, GameObject.Find("hint_parent_" + (i + 1)).transform);
                hintObject.gameObject.transform.SetLocalPosX(0);
                hintObject.gameObject.transform.SetLocalPosY(-19);
                hintObject.gameObject.transform.SetLocalPosZ(-2);
                hintObject.SetActive(false);

                TextMesh textMeshPro = hintObject.GetComponent<TextMesh>();
                hintList.Add(textMeshPro);
            }
        }

        return true;
    }
}
