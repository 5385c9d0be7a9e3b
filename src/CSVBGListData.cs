/*
 * Loads one stage's BGList CSV; StageID must be set before Load because GetSuffix reads it to
 * finish the path.
 */
using UnityEngine;

public class CSVBGListData : CSVBaseData
{
    public const string FilePath = "CSV/BGList/BGList_";
    public CSVBGListData() { }
    public static CSVBGListData Load(int stageid)
    {
        CSVBGListData data = new CSVBGListData();
        data.StageID = stageid;
        data.Load(FilePath + data.GetSuffix());
        return data;
    }
}
