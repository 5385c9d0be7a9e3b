/*
 * Loads the single lvup CSV; like CSVKeyData, it sets no StageID and adds no suffix.
 */
using UnityEngine;

public class CSVLevelUpData : CSVBaseData
{
    public const string FilePath = "CSV/LevelUpItem/lvup";
    public CSVLevelUpData() { }
    public static CSVLevelUpData Load()
    {
        CSVLevelUpData data = new CSVLevelUpData();
        data.Load(FilePath);
        return data;
    }
}
