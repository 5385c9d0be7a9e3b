/*
 * Owns the current save data and moves it between memory and files in a save folder, using
 * serialize helpers from the base class. InitSaveData runs at start-up: it makes sure the folder
 * exists, loads or creates a version file, and wipes the save when the recorded save-data version
 * differs from the current constant. SaveDataAll writes the data and then the version file.
 * LoadDataAll replaces the in-memory data with the file's contents, or with fresh defaults.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;

public class SaveLoadManager : SaveLoadManagerCore
{
    // 現在のセーブデータ最新 Ver
    private const float FileVerSaveData = 0.00001f;        
    private const float FileVerPram = 1.0f;

    private const string ExcelParamFileName = "BodyParamdata";

    // セーブデータ名
    const string SaveFileName = "savedata";

    const string FilePath = "savedata";
    const string EX_NAME = "dat";
    const string SettingFileName = "version.dat";

    /// <summary>
    /// This is true while LoadIE is running, and IsLoading reports it.
    /// </summary>
    private bool m_LoadingFg;

    //----------------------------------
    //　　データ関連
    public SaveLoadData100 m_SaveLoadData;
    public VersionData m_VersionData = new VersionData();


    //---------------------------------------
    //  データ取得
    //
    public SaveLoadManager()
    {
        // The data starts as fresh defaults, so GetSaveLoadData returns a full object even before
        // any load.
        m_SaveLoadData = new SaveLoadData100();
    }

    public bool IsLoading()
    {
        return m_LoadingFg;
    }

    public SaveLoadData100 GetSaveLoadData()
    {
        return m_SaveLoadData;
    }

    public bool InitSaveData()
    {
        bool RetFg = true;
        // 初回起動
        CreateDirectory(GetFilePath());


        m_VersionData = LoadFileSR<VersionData>(GetVerFileName());
        if (m_VersionData == null)
        {
            // A new VersionData carries the current save version, so a first run writes a matching
            // version file and SaveDataTest deletes nothing.
            m_VersionData = new VersionData();
            SaveFileSR(GetVerFileName(), m_VersionData);
        }

        ParamDataTest();    //初回起動時のパラメータデータセット
        SaveDataTest();     //初回起動時のセーブデータセット。

        return RetFg;
    }


    // セーブデータチェック　　初回起動時に更新データがある場合のみ、データを削除する
    private void SaveDataTest()
    {
        {
            // セーブデータの検証
            // 変更点があればセーブデータを変更する
            if (m_VersionData.m_SaveDataVer != FileVerSaveData)
            {
                // セーブデータ削除

                Debug.LogError("セーブデータクラスが更新されたため、セーブデータを削除しました");
                // Clears PlayerPrefs, removes the save file and resets the data in memory; the
                // version file stays as it is until the next SaveDataAll stamps it.
                DeleteDataAll();
            }
        }
    }


    // パラメータ最新チェック
    public bool ParamDataTest()
    {
        bool RetFg = true;

        return RetFg;
    }


    // Excelデータ　パラメータ更新
	IEnumerator LoadIE()
	{
	    m_LoadingFg = true;

	    // Copies the parameter file from StreamingAssets into the save folder; on an error the
	    // flag is cleared and nothing is written.
	    WWW www = new WWW(	"file://" + Application.streamingAssetsPath+"/"+FilePath+"/"+ExcelParamFileName);		// バックアップ用として StreamingAssets を使用
	    Debug.Log( Application.streamingAssetsPath+"/"+FilePath+"/"+ExcelParamFileName);

	    yield return www;

	    while(!www.isDone){
	        // データが取得されるのを待つ
	        yield return null;
	    }

	    if(!string.IsNullOrEmpty(www.error)){
	        // なにかエラー発生
	        m_LoadingFg = false;
	        yield break;
	    }

	    File.WriteAllBytes(SaveLoadManager.GetPramFileName(0), www.bytes );
		m_LoadingFg = false;
	}

    // セーブ
    public bool SaveDataAll()
    {
        bool RetFg = true;

        // 保存データ更新
        GetSaveLoadData().SetupSaveData();

        SaveFileSR(GetSaveDataFileName(), GetSaveLoadData() );

        // Stamping the current version here keeps the next InitSaveData from deleting this save.
        m_VersionData.m_SaveDataVer = FileVerSaveData;

        SaveFileSR(GetVerFileName(), m_VersionData);

        return RetFg;
    }

    // ロード
    //   戻り値 : データなし FALSE
    public bool LoadDataAll()
    {
        bool RetFg = true;

        // When LoadFileSR returns null, the data becomes fresh defaults and the method returns
        // false.
        SaveLoadData100 LoadData = LoadFileSR<SaveLoadData100>(GetSaveDataFileName());
        if( LoadData != null)
        {
            m_SaveLoadData = LoadData;
        }
        else
        {
            m_SaveLoadData = new SaveLoadData100();
            RetFg = false;
        }

        DebugDataSet();

        return RetFg;
    }


    public bool DeleteDataAll()
    {
        bool RetFg = true;

        PlayerPrefs.DeleteAll();
        DeleteFile( GetSaveDataFileName() );
        m_SaveLoadData = new SaveLoadData100();

        return RetFg;
    }


    //-------------------------------------------
    //  共通保存
    //
    public static bool SavePramFile<T>( T serializableObject, int no_fg )
    {

        SaveFileSR(GetPramFileName(no_fg), serializableObject);

        return true;
    }

    // テスト用
    public static T LoadPramFile<T>(int no_fg)
    {
        return LoadFileSR<T>(GetPramFileName(no_fg) );
    }



    // ファイルパス
    private static string GetFilePath()
    {

        // In the editor the folder sits under the project's Assets folder, and builds use
        // persistentDataPath.
        if (Application.isEditor)
        {
            // Unityエディタ上
            return Application.dataPath + "/" + FilePath;
        }
        else
        {
            return Application.persistentDataPath + "/" + FilePath;

        }
    }


    //---------------------
    private static string GetVerFileName()
    {
        return GetFilePath() + "/" + SettingFileName;
    }

    private static string GetPramFileName(int fg = 0)
    {
        return GetFilePath() + "/" + ExcelParamFileName;
    }
    private static string GetSaveDataFileName()
    {

        // For example, <folder>/savedata.dat.
        return GetFilePath() + "/" + SaveFileName+ "." + EX_NAME;
    }

    //-------------------------------
    // debug
    //

    private void DebugDataSet()
    {	
    }
    
    // バージョン情報　(クラス)
    [Serializable]
    public class VersionData
    {
        /// <summary>
        /// The field defaults take the current constants, so a newly created VersionData matches
        /// this build.
        /// </summary>
        public float m_SaveDataVer = FileVerSaveData;
        public float m_ParamDataVer = FileVerPram;
        public float m_ParamDataDlVer = FileVerPram;
    }
	
}
