/*
 * Shared constants and small lookup tables indexed by stage or character number. The CSV loaders,
 * stage progression and save state read their limits, messages and per-stage values from here.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class CST
{
    public const int StageNumMax = 8;
    public const int SecretKeyNum = 5;
    public const int HumanMax = 2;
    public const long RecoveryInterval = 60; //seconds
    public const int GimmickUsePoint = 1;
    public const int HumanLevelUpHPVal = 5;
    public const string HumanLevelUpHPValStr = "５";

    public const float MessageFixTime = 0.5f;

    public const int FlgIDMax = 110;
    public const int ItemIDMax = 40;
    public const int HintIDMax = 40;
    public const int PartsIDMax = 40;

    public const float GouseiTime = 0.8f;

    public const string HintBeforeMessage = "・・・なんか・・・\nひらめくかも！？";
    public const string ClearRecoveryMessage = "やったー！";
    public const string CMRecoveryMessage = "やったー！";
    public const string Stamina0Message = "ＣＭを見ると回復";
    public const string CMNGMessage = "ＣＭが再生できませんでした。\n通信状況の良いところで\nもう一度行って下さい。";

    public const string ExtraLockMessage = "序章から最終章の部屋に隠されている\n５つの秘密のカギを探し出して\nエクストラステージにチャレンジしよう！\nカギのありかのヒントは\n関連SNSなどで随時公開していくぞ！";
    public const string ExtraUnLockMessage = "エクストラ開放しました！";

    public const int CleardOK = 101;
    public const int CleardCMCancel = 102;

    public enum HumnanTypes
    {
        Seltalor = 0,
        Belbedor,
        GarleLor,
    }
    /// <summary>
    /// Keeps only the digits of the input and parses them, so "a12b3" gives 123 and "-5" gives 5. A
    /// string with no digits gives -1, and a digit run too large for int makes int.Parse throw an
    /// OverflowException.
    /// </summary>
    public static int StringToInt(string input){
        Regex regex = new Regex("[^0-9]");
        string result = regex.Replace(input, string.Empty);
        if (result.Length > 0) return int.Parse(result);
        return -1;
    }
    /// <summary>
    /// Maps a stage index to the suffix that the CSV loaders append to their paths. Indexes 7
    /// through 11 all return "5", and there is no range check, so an index outside 0–11 throws.
    /// </summary>
    public static string GetSuffix(int stageid)
    {
        string[] suffix = { "0" ,"1a","1b","2a","2b","3","4","5","5","5","5","5"};
        return suffix[stageid];
    }

    /// <summary>
    /// An index outside the table falls back to entry 0, so HintPoint(9) returns 5, the same as
    /// HintPoint(0).
    /// </summary>
    public static int HintPoint(int stageid=0)
    {
        int[] points = { 5, 10, 10, 15, 15, 20, 20, 40 };
        if (stageid < 0 || stageid >= points.Length) stageid = 0;
        return points[stageid];
    }
    public static int HintPointImageID(int stageid = 0)
    {
        int[] imageid = { 0, 1, 1, 2, 2, 3, 3 ,5};
        if (stageid < 0 || stageid >= imageid.Length) stageid = 0;
        return imageid[stageid];
    }
    public static string GetHumanName(int humanid)
    {
        string[] names = {"ハヤテ","ミナト","ハヤテとミナト" };
        return names[humanid];
    }
    /// <summary>
    /// Has no range check, so valid indexes are 0–10; each result is a valid index into
    /// GetHumanName's table.
    /// </summary>
    public static int GetStageHuman(int stageid)
    {
        int[] humanids = { 2,0,1,0,1,2,2,2,2,2,2 };
        return humanids[stageid];
    }
    public static int GetHumanInitHP(int humanid)
    {
        int[] inits = { 15, 15, 15 };
        return inits[humanid];
    }


}
