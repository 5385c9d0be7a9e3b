/*
 * Loads one stage's BGPartsList CSV, whose first two columns StageData.DataReset reads as a parts
 * id and a view value.
 */
using UnityEngine;

public class CSVBGPartsData : CSVBaseData
{
    public const string FilePath = "CSV/BGPartsList/BGPartsList_";
    public CSVBGPartsData() { }
    public static CSVBGPartsData Load(int stageid)
    {
        CSVBGPartsData data = new CSVBGPartsData();
        data.StageID = stageid;
        data.Load(FilePath + data.GetSuffix());
        return data;
    }
}
