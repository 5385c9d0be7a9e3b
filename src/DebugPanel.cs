/*
 * Debug overlay that, while the game is in the Epsode phase, rewrites its text fields every frame
 * from the live stage, item, hint, progress and HP state held by GameManager. It also offers a
 * paged set of five toggle buttons over one of six bool arrays. The tap handlers write straight
 * into the arrays GameManager returns, so a toggle changes game state rather than a copy. In any
 * other phase, UpdateGameState deactivates the panel and clears IsDebug, and Unity then stops
 * calling Update until OnTapOnOffBtn reactivates it.
 */
using UnityEngine;
using UnityEngine.UI;
using static CommonData;

public class DebugPanel : MonoBehaviour
{
    /// <summary>
    /// Must equal the number of switch cases in SetCtrl and OnTapOnOff and the length of ctrlnames,
    /// because OnTapType wraps FlgCtrlType at this value.
    /// </summary>
    public const int TypeNum = 6;

    public bool IsDebug;
    public Text StageText;
    public Text FlgText;
    public Text GimmickText;
    public Text GetItemText;
    public Text HumanText;
    public Text ProgressText;
    public Text HintText;
    public Text KeyItemText;
    public Text LvUpItemText;
    public int FlgCtrlType;
    /// <summary>
    /// Page number over the selected array, five entries per page, so page 2 covers entries 10 to
    /// 14.
    /// </summary>
    public int FlgCtrlIndex;
    
    private string[] ctrlnames;

    public Text   TypeName;
    public Text[] ctrltxsts;
    public Button[] ctrlbtns;

    string[] progressnames;

    void Awake()
    {
        ctrlnames = new[] { "フラグ", "表示物", "所持品", "ヒント", "最後の鍵", "スタミナUP" };
        progressnames = new[] { "謎", "ロック", "解放", "クリア" };
    }

    void Update()
    {
        UpdateGameState();
    }

    //ボタン押したらOnと表示を押したら表示
    public void OnTapOnOffBtn()
    {
        // Opening is allowed only in the Epsode phase, but closing is allowed in any phase.
        if (!IsDebug && GameManager.Phase() != PhaseState.Epsode)
        {
            return;
        }

        IsDebug = !IsDebug;
        gameObject.SetActive(IsDebug);
    }

    public void UpdateGameState()
    {
        if (GameManager.Phase() == PhaseState.Epsode)
        {
            SHowFlgs();
            SetCtrl();
        }
        else
        {
            gameObject.SetActive(false);// Canvasごと非表示にする
            IsDebug = false;
        }
    }

    //フラグの表示一覧
    public void SHowFlgs()
    {
        var disFlgs = "";
        var disArts = "";
        var disItems = "";
        var disHumans = "";
        var disProgress = "";
        var disHints = "";
        var disKeyItems = "";
        var disLvUpItems = "";

        var stages = GameManager.Stages();
        var stage = GameManager.Stage();
        StageText.text = "ステージ番号:" + stage.ID;
        var humans = GameManager.Humans();
        var siData = GameManager.SecretItem();

        // Every list is bounded by FlagArray's length, so entries of the other arrays at or beyond
        // that count are not listed. Only human 0 is listed.
        for (var i = 0; i < stage.FlagArray.Length; i++)
        {
            disFlgs += string.Format("Flg{0:000}:", i) + (stage.FlagArray[i] ? "成立" : "-") + "\n";
            if (i < stage.PartsArray.Length)
            {
                disArts += string.Format("Gimmick{0:00}:", i) + (stage.PartsArray[i] ? "表示" : "-") + "\n";
            }

            if (i < stage.ItemArray.Length)
            {
                disItems += string.Format("Item{0:00}:", i) + (stage.ItemArray[i] ? "所持" : "-") + "\n";
            }

            if (i < 1)
            {
                disHumans += string.Format("HumanHP:", i) + humans[i].HP + "/" + humans[i].HPMax + "\n";
            }

            if (i < stages.Length)
            {
                // The enum value is shifted by one to index the four names, so a Progress of -1
                // shows the first name and 2 shows the last.
                disProgress += i + "章:" + progressnames[(int) stages[i].Progress + 1] + "\n";
            }

            if (i < stage.HintArray.Length)
            {
                disHints += string.Format("ヒント{0:00}:", i) + (stage.HintArray[i] ? "到達" : "-") + "\n";
            }

            if (i < siData.KeyItemArray.Length)
            {
                disKeyItems += string.Format("鍵{0:00}:", i) + (siData.KeyItemArray[i] ? "所持" : "-") + "\n";
            }

            if (i < siData.LevelUpItemArray.Length)
            {
                disLvUpItems += string.Format("LvUp{0:00}:", i) + (siData.LevelUpItemArray[i] ? "所持" : "-") + "\n";
            }
        }

        disFlgs += "-----";
        FlgText.text = disFlgs;
        disArts += "-----";
        GimmickText.text = disArts;
        disItems += "-----";
        GetItemText.text = disItems;
        disHumans += "-----";
        HumanText.text = disHumans;
        disProgress += "-----";
        ProgressText.text = disProgress;
        disHints += "-----";
        HintText.text = disHints;
        disKeyItems += "-----";
        KeyItemText.text = disKeyItems;
        disLvUpItems += "-----";
        LvUpItemText.text = disLvUpItems;

    }

    //セーブデータ削除
    public void DataDelete()
    {
        IsDebug = false;
        gameObject.SetActive(false);
        GameManager.DataDelete();
    }

    //フラグの切り替え
    public void SetCtrl()
    {
        var stage = GameManager.Stage();
        var sitem = GameManager.SecretItem();
        bool[] flgs = null;
        switch (FlgCtrlType)
        {
            case 0:
                flgs = stage.FlagArray;
                break;
            case 1:
                flgs = stage.PartsArray;
                break;
            case 2:
                flgs = stage.ItemArray;
                break;
            case 3:
                flgs = stage.HintArray;
                break;
            case 4:
                flgs = sitem.KeyItemArray;
                break;
            case 5:
                flgs = sitem.LevelUpItemArray;
                break;
            default:
                break;
        }

        if (flgs != null)
        {
            // When the page start runs past the end, only the index is reset, and this frame still
            // uses the old start, which hides all five buttons. The next frame shows page 0. For
            // example, with 12 flags, page 3 gives 15, which is reset, while page 2 gives 10 and
            // shows entries 10 and 11 only.
            var chkid = FlgCtrlIndex * 5;
            if (chkid >= flgs.Length)
            {
                FlgCtrlIndex = 0;
            }
            // ctrlbtns and ctrltxsts need at least five elements each.
            for (var i = 0; i < 5; i++)
            {
                var ctrlid = i + chkid;
                var txt = string.Empty;
                if (ctrlid < flgs.Length)
                {
                    txt = ctrlid + ":" + (flgs[ctrlid] ? "On" : "Off");
                    ctrlbtns[i].gameObject.SetActive(true);
                }
                else
                {
                    ctrlbtns[i].gameObject.SetActive(false);
                }
                ctrltxsts[i].text = txt;
            }
        }
    }

    public void OnTapNext()
    {
        // No bound is checked here. SetCtrl resets the index on the next frame once the page
        // passes the end, which makes paging wrap.
        FlgCtrlIndex++;
    }

    //オンオフそれぞれの設定
    public void OnTapOnOff(int id)
    {
        var stage = GameManager.Stage();
        var sitem = GameManager.SecretItem();
        bool[] flgs = null;
        switch (FlgCtrlType)
        {
            case 0:
                flgs = stage.FlagArray;
                break;
            case 1:
                flgs = stage.PartsArray;
                break;
            case 2:
                flgs = stage.ItemArray;
                break;
            case 3:
                flgs = stage.HintArray;
                break;
            case 4:
                flgs = sitem.KeyItemArray;
                break;
            case 5:
                flgs = sitem.LevelUpItemArray;
                break;
            default:
                break;
        }
        if (flgs != null)
        {
            var chkid = FlgCtrlIndex * 5 + id;
            // This guard makes a stale page index or an out-of-range slot do nothing, which
            // matters during the frame before SetCtrl resets the index.
            if (chkid < flgs.Length && chkid >= 0)
            {
                flgs[chkid] = !flgs[chkid];
            }
        }
    }

    public void OnTapType()
    {
        FlgCtrlType++;
        if (FlgCtrlType >= TypeNum)
        {
            FlgCtrlType = 0;
        }
        TypeName.text = ctrlnames[FlgCtrlType];
        // The page is reset because the newly selected array may be shorter than the old page
        // start.
        FlgCtrlIndex = 0;
    }

    public void OnTapHpCtrl(int val = 1)
    {
        var human = GameManager.Humans()[0];
        // The result is clamped to the range from 0 to HPMax. For example, HP 9, HPMax 10 and val
        // 5 give 14, which is cut to 10, before stamina is updated.
        human.HP += val;
        if (human.HP > human.HPMax)
        {
            human.HP = human.HPMax;
        }
        else if (human.HP < 0)
        {
            human.HP = 0;
        }
        GameManager.UpdateStamina();
    }

    public void Recorvary()
    {
        var humans = GameManager.Humans();
        for (int i = 0; i < humans.Length; i++)
        {
            humans[i].HP = humans[i].HPMax;
        }
    }

    public void AllOpen()
    {
        var stages = GameManager.Stages();
        // The bound is fixed at eight, so Stages() must return at least eight entries.
        for (int i = 0; i < 8; i++)
        {
            // Only stages at Lock or Unknown are raised to Unlock. Stages that are already
            // further along keep their progress.
            if (stages[i].Progress == StageData.ProgressTypes.Lock ||
                stages[i].Progress == StageData.ProgressTypes.Unknown)
            {
                stages[i].Progress = StageData.ProgressTypes.Unlock;
            }
        }
    }
}
