/*
 * Loads one stage's gimmick CSV; the path ends in the stage's suffix, so stage 5 reads gimmick_3.
 */
using UnityEngine;

public class CSVGimmickData : CSVBaseData
{
    public const string FilePath = "CSV/GimmickEvent/gimmick_";
    public CSVGimmickData() { }
    public static CSVGimmickData Load(int stageid)
    {
        CSVGimmickData data = new CSVGimmickData();
        data.StageID = stageid;
        data.Load(FilePath + data.GetSuffix());
        return data;
    }
}
