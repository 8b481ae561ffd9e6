/*
 * Holds the player's save data in a single object that survives scene loads. TryLoad returns the
 * existing object found by its name, or instantiates it from a Resources prefab. Its Awake reads
 * the main save file, falls back to the backup file and otherwise starts fresh data. Saving copies
 * the current file aside, rewrites the main file and then copies that earlier file to the backup,
 * so the backup holds the save before the last one. Every read and write locks on one shared
 * object that Awake sets.
 */
using UnityEngine;
using System.IO;

public class GameDataInstance : MonoBehaviour
{
    const string GameDataInstanceName = "GameDataInstance(Clone)";

    /// <summary>
    /// Must be set by Awake before any save, export or import, since locking on a null object
    /// throws.
    /// </summary>
    public static System.Object instanceForLock;	//Lockを掛けたいのでマルチスレッド化する前に作っておく

    private UserData userData;	//ゲーム中Saveしたいときの入れ物
    public UserData CurrentData { get { return userData; } }

    System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();

    public static GameDataInstance TryLoad()
    {
        GameObject FindedObject = GameObject.Find(GameDataInstanceName);
        if (FindedObject == null)
        {
            // Giving the new object the name that GameObject.Find searches for lets later calls
            // reuse it.
            GameDataInstance instance = Instantiate(Resources.Load("Prefabs/GameDataInstance", typeof(GameDataInstance))) as GameDataInstance;
            instance.name = GameDataInstanceName;
            return instance;
        }
        else
        {
            return FindedObject.GetComponent<GameDataInstance>();
        }
    }

    void Awake()
    {
        GameObject.DontDestroyOnLoad(this);
        instanceForLock = this;

        this.name = GameDataInstanceName;

        userData = new UserData();

        ByteStorage bs = new ByteStorage();

		lock (instanceForLock)
		{
			using( FileStream fs = FileIO.CreateInstance("savedata") )
			{
				try
				{
	                bs.Read(fs);

	                userData.Awake();
	                userData.LoadData(bs,true);

	                print("Load savedata.");
	            }
	            catch (System.Exception e)
	            {
	                //もしセーブデータが異常だったら
					print("exp =" + e);

	                //前のバージョンのセーブデータの読み込みを試行するよ。
	                try
	                {
		                // Any failure while reading or loading the main file lands here, and the
		                // backup is then loaded into a freshly reset UserData.
		                using( FileStream fs_prev = FileIO.CreateInstance("savedata_prev") )
						{
							bs.Read(fs_prev);

							userData.Awake();
							userData.LoadData(bs,true);

							fs_prev.Close();

							print("Load prev savedata.");
						}
	                    //バックアップからの復帰
	                }
	                catch (System.Exception e2)
	                {
						print("exp_prev =" + e2);
	                    //失敗したら、

	                    //本当に初期化しちゃうよ
						userData.Awake();
						// Reached only when both files fail to load.
						userData.InitData();
						print("Init savedata.");
	                }
	                Debug.Log("!!exp: " +e);
	            }
	            fs.Close();
	        }//end using savedata
		}//end lock

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    public void SaveInstanceData()
    {


        //PlatformのFileIO経由でセーブする
		lock (instanceForLock)
		{
			// Copied before the main file is opened, because that open allows no sharing.
			FileIO.CopyInstance("savedata","tmp_savedata");

			ByteStorage bs = new ByteStorage();
			using( FileStream fs = FileIO.CreateInstance("savedata") ) {

				userData.SaveData(bs);
				bs.Write(fs);
				fs.Flush();
				fs.Close();
			}
			FileIO.CopyInstance("tmp_savedata","savedata_prev");
		}
    }

    public byte[] GetRawUserData()
    {
        lock (instanceForLock)
        {
            using (MemoryStream mem = new MemoryStream())
            {
                ByteStorage bs = new ByteStorage();

                userData.SaveData(bs);
                bs.Write(mem);
                mem.Flush();
                mem.Close();

                return mem.ToArray();
            }
        }
    }
    public void SetRawUserData(byte[] rawData)
    {
        ByteStorage bs = new ByteStorage();
        lock (instanceForLock)
        {								
			using( MemoryStream mem = new MemoryStream(rawData) ) {
                bs.Read(mem);

				userData.Awake();
                userData.LoadData(bs,false);
			}
        }
    }

    void OnApplicationPause(bool b)
    {
        // Pausing saves the data; resuming sets music and effect volume to 1 or 0 from the sound
        // flag.
        if (b)
        {
			SaveInstanceData();
        }
        else
        {
			float vol = 0;
			if(AppHelper.GetUserData().SoundOnFlg)vol = 1;

			SystemScene.SoundManager.SetBGMVolume(vol);
			SystemScene.SoundManager.SetSEVolume(vol);
				Debug.Log("return from pause : set volume "+vol);
        }
    }
    void OnApplicationQuit()
    {
        print("SaveInstanceData :: OnApplicationQuit");
        SaveInstanceData();
    }
}
