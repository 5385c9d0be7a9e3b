/*
 * Keeps the GameState save under one key. Load restores it or builds a fresh default state, and
 * Save stamps SavedTime before writing.
 */
using UnityEngine;

public class SaveDataManager : MonoBehaviour {
    public const string SaveKey = "TORTELIOEscapeGameData";
    public GameState savedata;


    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
	}

    public void UpdateAutoSave()
    {
    }

    public GameState Load()
    {
        savedata = DataController.Load<GameState>(SaveKey);
        // For a loaded save, GetElapsedTime records the seconds since the last save and saves
        // again, which overwrites SavedTime with the current time.
        if (savedata == null || savedata.IsCrash())
        {
            savedata = new GameState();
            savedata.Init();
        }
        else 
        {
            GetElapsedTime();
        }
        return savedata;
    }

    public void Save()
    {
        savedata.SavedTime = UnbiasedTime.Instance.Now().Ticks;
        DataController.Save<GameState>(SaveKey,savedata);
    }

    public long GetElapsedTime()
    {
        long secs = savedata.SavedTime / 10000000;
        long now = UnbiasedTime.Instance.Now().Ticks / 10000000;
        long ret = now - secs;
        // If the clock now reads earlier than SavedTime, the result is clamped to 0 seconds.
        if (ret < 0) ret = 0;
        savedata.ElapsedTime = ret;
        Save();
        return ret;
    }

    public void Reset()
    {
        savedata = new GameState();
        savedata.Init();
        Save();
    }
}
