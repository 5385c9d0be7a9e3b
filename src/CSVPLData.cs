/*
 * Loads one stage's Prologue CSV, e.g. stage 3 reads pl_2a, after setting StageID for GetSuffix.
 */
using UnityEngine;

public class CSVPLData : CSVBaseData
{
    public const string FilePath = "CSV/Prologue/pl_";
    public CSVPLData() { }
    public static CSVPLData Load(int stageid)
    {
        CSVPLData data = new CSVPLData();
        data.StageID = stageid;
        data.Load(FilePath + data.GetSuffix());
        return data;
    }
}
