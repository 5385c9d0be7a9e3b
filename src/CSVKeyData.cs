/*
 * Loads the single key CSV, which does not depend on the stage, so no StageID is set and no suffix
 * is added.
 */
using UnityEngine;

public class CSVKeyData : CSVBaseData
{
    public const string FilePath = "CSV/KeyItem/key";
    public CSVKeyData() { }
    public static CSVKeyData Load()
    {
        CSVKeyData data = new CSVKeyData();
        data.Load(FilePath);
        return data;
    }
}
