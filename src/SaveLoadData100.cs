/*
 * Holds all locally saved game state as one serializable object: system settings, counters, ad and
 * reward timing, and per-story progress with item records. Each constructor calls its SetupData,
 * so a new SaveLoadData100 comes fully populated with 50 stories, each holding 100 items and 100
 * integer flags, and story and item IDs equal their array index. The manager serializes the whole
 * graph and calls SetupSaveData just before writing, so the save time stamp is current. The
 * getters and setters index arrays directly, so an out-of-range ID throws.
 */
using UnityEngine;
using System;

[Serializable]
public class SaveLoadData100
{
    /// <summary>
    /// SetupData uses these array sizes, and the nested story class reads the item size directly.
    /// </summary>
    const int m_StoryCntMax = 50;
    const int m_ItemCntMax = 100;
    public float m_Version = 1.0f;

    // ローカルセーブデータ
    public CSystemData  m_SystemData; 
    public CCountData   m_CountData;
    public CEventData   m_EventData;
    public CStoryData[] m_StoryData;

    [Serializable]
    public class CSystemData : PreSaveLoadCore
    {
        /// <summary>
        /// SetupSaveData refreshes this on every save; only SetupData sets the other settings.
        /// </summary>
        public DateTime m_SaveTime;
        public float m_SleepTime;

        public bool m_SoundFg;
        public float m_SE_Vol;
        public float m_BGM_Vol;
        public bool m_CommentDisp;

        public void SetupData()
        {
            m_SoundFg = true;
            m_SaveTime = GameData.GetNowDayTime();
            // The volume defaults come from SoundCtrl, so a fresh save matches the sound
            // controller's defaults.
            m_SE_Vol = SoundCtrl.GetSEVolumeDefault();
            m_BGM_Vol = SoundCtrl.GetBGMVolumeDefault();
            m_CommentDisp = true;
        }
        public void SetupSaveData()
        {
            // 都度記録するデータ
            m_SaveTime = GameData.GetNowDayTime();
        }
        public CSystemData()
        {
            SetupData();
        }
    }

    [Serializable]
    public class CCountData : PreSaveLoadCore
    {
        // 総起動回数
        public ulong  m_AppPlayCount;
		public ulong  m_GamePlayCount;
		/// <summary>
		/// SetupData resets the play counts but leaves m_RoopCnt and m_LastSelectStoryID untouched,
		/// so running it again on a loaded instance keeps those two values.
		/// </summary>
		public ulong  m_RoopCnt;

        public int m_PlayStatus;

        public ulong m_HiScore;

        // 集計カウンタ
        public ulong m_TotalScoreCnt;       // スコア
        public ulong m_TotalExpCnt;         // 経験値

        public int m_TapCount;
        public ulong m_TapValue;
        public int m_EventTapCount;

        public int m_LastSelectStoryID;

        public int m_Life;// ライフ

        public void SetupData()
        {
            m_AppPlayCount = 0;
            m_GamePlayCount = 0;

            m_PlayStatus = 0;

            m_HiScore = 0;

            m_TotalScoreCnt = 0;
            m_TotalExpCnt = 0;

            m_TapCount = 0;
            m_TapValue = 0;

            m_EventTapCount = 0;

            // Life starts full at the shared maximum from GameParameter.
            m_Life = GameParameter.m_LifeMax;
        }


        /// <summary>
        ///   ライフ取得
        /// </summary>
        public int GetLife()
        {
            return m_Life;
        }

        /// <summary>
        ///   ライフの設定
        /// </summary>
        public int SetLife(int data )
        {
            m_Life = data;
            // Only the upper bound is clamped: SetLife(7) with a maximum of 5 stores and returns
            // 5, while a negative value is stored unchanged.
            if( m_Life > GetLifeMax())
            {
                m_Life = GetLifeMax();
            }

            return m_Life;
        }

        
        /// <summary>
        ///   ライフ最大値取得
        /// </summary>
        public int GetLifeMax()
        {
            return GameParameter.m_LifeMax;
        }

        public CCountData()
        {
            SetupData();
        }
    }

    [Serializable]
    public class CEventData : PreSaveLoadCore
    {
        public DateTime m_LastSNSFeedTime;
        public DateTime	m_MovieAdTime00;
        public DateTime	m_MovieAdTime01;

        // リワード
        public ulong m_SNSReserv;
        public ulong m_MovieAdReserv00;
        public ulong m_MovieAdReserv01;

        public void SetupData()
        {
            // Stamps set 25 hours in the past put both ads well beyond TestAd's 2-hour wait, so
            // TestAd passes on a fresh save.
            m_LastSNSFeedTime = GameData.GetNowDayTime().AddHours(-25);
            m_MovieAdTime00 = GameData.GetNowDayTime().AddHours(-25);
            m_MovieAdTime01 = GameData.GetNowDayTime().AddHours(-25);
        }

        public bool TestAd( int id )
        {
            switch( id )
            {
            case 0:
                // Returns false while the stamp plus 2 hours is still ahead of now; for example, a
                // stamp 90 minutes old is 30 minutes short. IDs other than 0 and 1 always pass.
                if( m_MovieAdTime00.AddHours(2) > GameData.GetNowDayTime() ) return false;
                break;

            case 1:
                if( m_MovieAdTime01.AddHours(2) > GameData.GetNowDayTime() ) return false;
                break;
            }

            return true;
        }

        public bool GetReservFg( int id )
        {
            bool Ret = false;

            switch( id )
            {
            case 0:
                // A counter above zero means a reward is pending, and IDs other than 0 and 1
                // return false.
                if( m_MovieAdReserv00 > 0 ) Ret = true;
                break;

            case 1:
                if( m_MovieAdReserv01 > 0 ) Ret = true;
                break;
            }

            return Ret;
        }

        // 広告時間リセット
        public void RestMovieAdTime()
        {
            // Setting both stamps three hours back clears TestAd's 2-hour wait for both ads at
            // once.
            m_MovieAdTime00 = GameData.GetNowDayTime().AddHours(-3);
            m_MovieAdTime01 = GameData.GetNowDayTime().AddHours(-3);
        }


        public CEventData()
        {
            SetupData();
        }
    }





    [Serializable]
    public class CStoryData : PreSaveLoadCore
    {
        public int		m_ID;
        public bool		m_PlayFg;
        public bool		m_EndFg;
        public int		m_ActiveRoomNo;
        public CItemData[] m_ItemData;
        public int[] m_FlagArry;

        public CStoryData(int id)
        {
            m_ID = id;
            SetupData();
        }

        public void SetupData()
        {
            m_ActiveRoomNo = 0;
            m_PlayFg = false;
            m_EndFg = false;
            // Each item gets its index as ID, so GetItemData(story, n) returns the item whose m_ID
            // is n.
            m_ItemData = new CItemData[m_ItemCntMax];
            for( int ii=0; ii<m_ItemData.Length; ii++)
            {
                m_ItemData[ii] = new CItemData(ii);
            }
            m_FlagArry = new int[m_ItemCntMax];
            for (int ii = 0; ii < m_FlagArry.Length; ii++)
            {
                m_FlagArry[ii] = 0;
            }

        }

        /// <summary>
        /// Starts a replay: the room and flags go back to zero and m_PlayFg is set, but m_EndFg is
        /// kept, and each item keeps its NEW and old-used flags through CItemData.ResetRepeatGame.
        /// </summary>
        public void ResetRepeatGame()
        {
            // アイテム以外リセット
            m_ActiveRoomNo = 0;
            m_PlayFg = true;
            for (int ii = 0; ii < m_FlagArry.Length; ii++)
            {
                m_FlagArry[ii] = 0;
            }
            for (int ii = 0; ii < m_ItemData.Length; ii++)
            {
                m_ItemData[ii].ResetRepeatGame();
            }
        }

        //アイテム選択状態セット
        public void SetSelectItemData(int item_id )
        {
            // Every item is deselected first, and then only a non-deleted item with the matching
            // ID is selected, so a deleted or unknown ID leaves nothing selected.
            foreach( var v in m_ItemData)
            {
                v.m_SelectFg = false;
                if (v.m_DeleteFg)
                {
                    //削除アイテム
                    continue;

                }
                if (v.m_ID == item_id)
                {
                    v.m_SelectFg = true;
                }
            }


        }

        // アイテム選択状態ゲット
        public int GetSelectItemID()
        {
            // Returns the first selected item's ID, or -1 when none is selected, for example after
            // SetSelectItemData was given a deleted item's ID.
            foreach (var v in m_ItemData)
            {
                if (v.m_SelectFg)
                {
                    return v.m_ID;
                }

            }

            return -1;
        }

    }

    [Serializable]
    public class CItemData : PreSaveLoadCore
    {
        public int m_ID;
        public bool		m_GetFg;
        public int m_Fg;
        public bool		m_UseFg;
        public bool		m_DeleteFg;
        public int		m_DispPos;
        public bool		m_MapViewFg;
        public bool     m_SelectFg;
        public bool     m_NewFg;        // NEWアイコン表示用フラグ
        public bool     m_OldUsedFg;        // 選択解除用フラグ

        public CItemData(int id)
        {
            m_ID = id;
            SetupData();
        }

        public void SetupData()
        {
            m_GetFg = false;
            m_Fg = 0;
            m_UseFg = false;
            m_DeleteFg = false;
            m_DispPos = 0;
            m_MapViewFg = true;
            m_SelectFg = false;
            m_OldUsedFg = false;
            m_NewFg = false;

        }

        /// <summary>
        /// This matches SetupData except that m_NewFg and m_OldUsedFg are kept, so NEW markers and
        /// used state outlast a replay.
        /// </summary>
        public void ResetRepeatGame()
        {
            m_GetFg = false;
            m_Fg = 0;
            m_UseFg = false;
            m_DeleteFg = false;
            m_DispPos = 0;
            m_MapViewFg = true;
            m_SelectFg = false;


        }
    }

    // ローカルセーブデータ取得
    public SaveLoadData100()
    {
        SetupData();
    }

    public float GetVersion()
    {
        return m_Version;
    }

    public int GetStoryCntMax()
    {
        return m_StoryCntMax;
    }

    public int GetItemCntMax()
    {
        return m_ItemCntMax;
    }

    public CSystemData GetSystemData()
    {
        return m_SystemData;
    }

    public bool SetSystemData(CSystemData set_data)
    {
        m_SystemData = set_data;
        return true;
    }

    public CCountData GetCountData()
    {
        return m_CountData;
    }

    public bool SetCountData(CCountData set_data)
    {
        m_CountData = set_data;
        return true;
    }


    public CEventData GetEventData()
    {
        return m_EventData;
    }

    public bool SetEventData(CEventData set_data)
    {
        m_EventData = set_data;
        return true;
    }

    public CStoryData GetStoryData( int no )
    {
        // The array is indexed directly, so on a fresh instance a story number outside 0 to 49
        // throws IndexOutOfRangeException.
        return m_StoryData[no];
    }
    public bool SetStoryData( CStoryData set_data ,int no)
    {
        m_StoryData[no] = set_data;
        return true;
    }

    public CItemData GetItemData(int story_id, int item_id)
    {
        // The story is looked up first, so both indexes must be in range.
        return GetStoryData(story_id).m_ItemData[item_id];
    }
    public bool SetItemData(CItemData set_data, int story_id, int item_id)
    {
        GetStoryData(story_id).m_ItemData[item_id] = set_data;
        return true;
    }

    // バージョン更新時に利用
    public void SetupData()
    {
        // Replaces every section with new default objects, dropping the previous contents instead
        // of resetting them in place.
        m_SystemData = new CSystemData();
        m_CountData = new CCountData();
        m_EventData = new CEventData();

        m_StoryData = new CStoryData[m_StoryCntMax];
        for( int kk=0; kk<m_StoryData.Length; kk++)
        {
            m_StoryData[kk] = new CStoryData(kk);
        }

    }

    //　必要なタイミングでセーブデータクラスの値を更新
    public void SetupSaveData()
    {
        // Only the save time stamp is refreshed before writing.
        m_SystemData.SetupSaveData();

    }
}
