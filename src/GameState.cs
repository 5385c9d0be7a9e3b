/*
 * Serializable save state, owned by GameState: per-stage progress and flag arrays, per-character
 * HP, the shared play position and recovery clock, and secret-item flags. GameState.Init builds
 * every part with its defaults. StageData.Clear drives progression: it unlocks the next stage,
 * moves stage 7 from Unknown to Lock after stage 6 is cleared, and unlocks stage 7 once enough
 * keys are held.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class StageData
{
    public enum ProgressTypes
    { 
        Unknown = -1,
        Lock,
        Unlock,
        Clear,
    }

    public int ID;
    public string Name;
    public ProgressTypes Progress;
    public bool IsInit = false;
    public bool[] FlagArray;
    public bool[] ItemArray;
    public bool[] PartsArray;
    public bool[] HintArray;
    public StageData() { }
    /// <summary>
    /// Stage 0 starts unlocked, stage 7 starts Unknown and the rest start Locked. The arrays are
    /// sized from CST limits and then filled by DataReset, which also loads this stage's parts CSV.
    /// </summary>
    public void Init(int id = 0)
    {
        ID = id;
        IsInit = true;
        if (ID == 0) Progress = ProgressTypes.Unlock;
        else if (ID == 7) Progress = ProgressTypes.Unknown;
        else Progress = ProgressTypes.Lock;
        FlagArray = new bool[CST.FlgIDMax];
        ItemArray = new bool[CST.ItemIDMax];
        PartsArray = new bool[CST.PartsIDMax];
        HintArray = new bool[CST.HintIDMax];
        DataReset();
    }
    /// <summary>
    /// Clears flags, items and hints but not PartsArray. Only parts listed in the BGPartsList CSV
    /// are overwritten, so an unlisted part keeps its earlier value.
    /// </summary>
    public void DataReset() 
    {
        for (int i = 0; i < FlagArray.Length; i++) FlagArray[i] = false;
        for (int i = 0; i < ItemArray.Length; i++) ItemArray[i] = false;
        for (int i = 0; i < HintArray.Length; i++) HintArray[i] = false;
        CSVBGPartsData parts=CSVBGPartsData.Load(ID);
        for (int i = 0; i < parts.data.Count; i++)
        {
            int partsid = CST.StringToInt(parts.data[i][0]);
            // An id of 0, a -1 from a cell with no digits, and ids of 40 or more are skipped. A
            // row "3","1" sets PartsArray[3] true, and a row "3","0" sets it false.
            if (partsid > 0 && partsid < PartsArray.Length)
            {
                int view = CST.StringToInt(parts.data[i][1]);
                PartsArray[partsid] = (view > 0);
            }
        }
    }

    public void Clear()
    {
        Progress = ProgressTypes.Clear;
        GameManager.SecretUpdate(this);
        GameManager.UpdateHumanLevel();
        
        DataReset();

        // Stages 0–5 unlock their successor only if it is still Locked, so a successor that is
        // already unlocked or cleared keeps its state.
        if (ID < CST.StageNumMax-2)
        {
            StageData next=GameManager.Stages()[ID + 1];
            if (next.Progress == ProgressTypes.Lock)
            {
                next.Progress = ProgressTypes.Unlock;
            }
        }
        if (ID == CST.StageNumMax - 2)
        {
            StageData next = GameManager.Stages()[ID + 1];
            if (next.Progress == ProgressTypes.Unknown)
            {
                next.Progress = ProgressTypes.Lock;
            }
        }

        bool[] keys = GameManager.SecretItem().KeyItemArray;
        int cnt = 0;
        for(int i=0;i<keys.Length;i++){
            if(keys[i]) cnt++;
        }
        // Five or more true entries among the seven KeyItemArray slots unlock stage 7 from Unknown
        // or Lock, whichever stage was just cleared.
        if (cnt >= CST.SecretKeyNum)
        {
            StageData next = GameManager.Stages()[CST.StageNumMax - 1];
            if (next.Progress == ProgressTypes.Unknown || next.Progress == ProgressTypes.Lock)
            {
                next.Progress = ProgressTypes.Unlock;
            }
        }
    }
}

[Serializable]
public class HumanData
{
    public int ID;
    public string Name;
    public int HPMax;
    public int HP;
    public int LastID;
    public HumanData() { }
    /// <summary>
    /// Takes the starting HP and name from CST by index, so id must be 0–2.
    /// </summary>
    public void Init(int id = 0)
    {
        ID = id;
        HPMax = CST.GetHumanInitHP(id);
        HP = HPMax;
        Name = CST.GetHumanName(ID);
        LastID = 0;
    }
}

[Serializable]
public class CommonData
{
    public enum PhaseState
    {
        Title = 0,
        Epilogue,
        Epsode,
        Prologue,
    }
    public PhaseState Phase;
    public int CurrentStageID;
    public bool IsPlay;
    public int RoomID;
    public int EquipItemID;
    public int LastProcessHumanID;

    public long LastRecoveryTime;
    public bool[] IsHelpShow;
    public bool[] IsExtraShow;

    public CommonData() { }
    /// <summary>
    /// LastRecoveryTime starts at the current time, so no recovery is granted for time before Init.
    /// </summary>
    public void Init()
    {
        IsPlay = false;
        EquipItemID = -1;
        LastProcessHumanID = 0;
        CurrentStageID = 0;
        IsHelpShow = new bool[CST.HumanMax+1];
        IsExtraShow = new bool[2];
        Phase = PhaseState.Title;
        LastRecoveryTime = UnbiasedTime.Instance.Now().Ticks;
    }
    public void Reset()
    { 
        RoomID = 0;
        EquipItemID = -1;
    }
    public int CurrentRoomID() { return RoomID; }
    /// <summary>
    /// A negative id looks up the row whose column 0 matches RoomID and moves to its column 1. The
    /// first match wins, and no match resets to room 0. For example, RoomID 2 with the row {2,5}
    /// moves to 5. A non-negative id is taken as is.
    /// </summary>
    public int MoveRoom(int id, List<int[]> roomdata)
    {
        if (id < 0)
        {
            for (int i = 0; i < roomdata.Count; i++)
            {
                if (roomdata[i][0] == RoomID)
                {
                    RoomID = roomdata[i][1];
                    return RoomID;
                }
            }
            RoomID = 0;
            return 0;
        }
        RoomID = id;
        return id;
    }
    public void UpdateRecovery()
    {
        long now = UnbiasedTime.Instance.Now().Ticks;
        long sub = now-LastRecoveryTime;
        // Ticks are 100 ns, so dividing by 10,000,000 gives seconds and then by 60 gives whole
        // intervals; 119 s yields 1.
        long intervals= sub/10000000 / CST.RecoveryInterval ;
        
        if (intervals >= 1)
        {
            GameManager.Recovery(intervals);
            // The clock moves on by the intervals granted, so leftover time counts: 150 s grants 2
            // and the extra 30 s carries over.
            LastRecoveryTime += intervals * CST.RecoveryInterval * 10000000;
            GameManager.Save();
        }
    }
}

[Serializable]
public class SecretItemData
{
    public bool[] KeyItemArray;
    public bool[] LevelUpItemArray;
    public SecretItemData() { }
    public void Init()
    {
        // Has two slots beyond SecretKeyNum, and StageData.Clear counts true entries across all of
        // them.
        KeyItemArray = new bool[CST.SecretKeyNum+2];
        LevelUpItemArray = new bool[100];
        Reset();
    }

    public void Reset()
    {
       for (int i = 0; i < KeyItemArray.Length; i++) KeyItemArray[i] = false;
       for (int i = 0; i < LevelUpItemArray.Length; i++) LevelUpItemArray[i] = false;
    }
}

[Serializable]
public class GameState
{
    public long SavedTime;
    public long ElapsedTime;
    public StageData[] StageArray;
    public HumanData[] HumanArray;
    public CommonData Common;
    public SecretItemData SecretItem;
    public GameState() { }
    public void Init()
    {
        SavedTime = 0;
        ElapsedTime = 0;
        StageArray = new StageData[CST.StageNumMax];
        for (int i = 0; i < StageArray.Length; i++)
        {
            StageArray[i] = new StageData();
            StageArray[i].Init(i);
        }
        // Holds HumanMax+1 entries, one for each name in CST's table.
        HumanArray = new HumanData[CST.HumanMax+1];
        for (int i = 0; i < HumanArray.Length; i++)
        {
            HumanArray[i] = new HumanData();
            HumanArray[i].Init(i);
        }
        Common = new CommonData();
        Common.Init();
        SecretItem = new SecretItemData();
        SecretItem.Init();

    }

    public bool IsCrash()
    {
        return false;
    }

    public StageData CurrentStage()
    {
        return StageArray[Common.CurrentStageID];
    }
}
