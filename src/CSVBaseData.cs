/*
 * Adds a stage index that selects each loader's file suffix through CST.GetSuffix.
 */
using UnityEngine;

public class CSVBaseData : CSVData {

    public int StageID;
	public CSVBaseData () {}
    public string GetSuffix() 
    {
        return CST.GetSuffix(StageID);
    }
}
