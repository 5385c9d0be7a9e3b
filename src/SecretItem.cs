/*
 * Plain record for a secret item, built either with -1 markers or from a CSV row whose first three
 * fields are ID, stage ID and placement ID, in that order.
 */
using UnityEngine;
using System.Collections.Generic;

public class SecretItem
{
    public enum Types
    {
        Key = 1000,
        LevelUp = 2000,
    }

    public int ID;
    public int StageID;
    public int PlacementID;
    public Types Type;

    public SecretItem()
    {
        ID = -1;
        StageID = -1;
        PlacementID = -1;
    }

    public SecretItem(List<string> csv)
    {
        int i = 0;

        ID = CST.StringToInt(csv[i++]);
        StageID = CST.StringToInt(csv[i++]);
        PlacementID = CST.StringToInt(csv[i++]);
    }
}
