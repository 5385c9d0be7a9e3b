/*
 * Loads one stage's HintList CSV; StageID is set first because GetSuffix derives the file name
 * from it.
 */
using UnityEngine;

public class CSVHintData : CSVBaseData
{
    public const string FilePath = "CSV/HintList/HintList_";
    public CSVHintData() { }

    public static CSVHintData Load(int stageid)
    {
        CSVHintData data = new CSVHintData();
        data.StageID = stageid;
        data.Load(FilePath + data.GetSuffix());
        return data;
    }
}
