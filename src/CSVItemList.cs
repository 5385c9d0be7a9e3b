/*
 * Loads one stage's ItemList CSV; a stage index outside 0–11 throws inside GetSuffix before any
 * file is read.
 */
using UnityEngine;

public class CSVItemList : CSVBaseData
{
    public const string FilePath = "CSV/ItemList/ItemList_";
    public CSVItemList() { }
    public static CSVItemList Load(int stageid)
    {
        CSVItemList data = new CSVItemList();
        data.StageID = stageid;
        data.Load(FilePath + data.GetSuffix());
        return data;
    }
}
