/*
 * Loads one stage's Epilogue CSV, setting StageID first so the suffix resolves, e.g. stage 1 reads
 * el_1a.
 */
using UnityEngine;

public class CSVEPData : CSVBaseData
{
    public const string FilePath = "CSV/Epilogue/el_";
    public CSVEPData() { }
    public static CSVEPData Load(int stageid)
    {
        CSVEPData data = new CSVEPData();
        data.StageID = stageid;
        data.Load(FilePath + data.GetSuffix());
        return data;
    }
}
