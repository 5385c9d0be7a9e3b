/*
 * Loads one stage's ItemViewEvent CSV; stages 7 through 11 share the suffix "5" and so read the
 * same file.
 */
using UnityEngine;

public class CSVItemEventList : CSVBaseData
{
    public const string FilePath = "CSV/ItemViewEvent/ItemViewEvent_";
    public CSVItemEventList() { }
    public static CSVItemEventList Load(int stageid)
    {
        CSVItemEventList data = new CSVItemEventList();
        data.StageID = stageid;
        data.Load(FilePath + data.GetSuffix());
        return data;
    }
}
