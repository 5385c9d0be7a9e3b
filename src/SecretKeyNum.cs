/*
 * Each frame, while the stage at index 7 is still locked, counts the key items marked true and
 * shows the count out of five in full-width digits. Otherwise the text is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class SecretKeyNum : MonoBehaviour
{
    public Text KeyNum;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateNum();    
    }

    //鍵をもっているかどうか判定して表示
    public void UpdateNum()
    {
        if(GameManager.Stages()[7].Progress == StageData.ProgressTypes.Lock)
        {
            KeyNum.enabled = true;
            // 取得したアイテムの情報を取得
            bool[] keyItemArray = GameManager.SecretItem().KeyItemArray;
            int num = 0;
            for (int i = 0; i < keyItemArray.Length; i++)
            {
                if (keyItemArray[i])
                {
                    num++;
                }
            }

            // The count indexes this table after being clamped to 0–5, so six or more true entries
            // still read ５/５.
            string[] keyStr = { "０","１","２","３","４","５" };
            if(num < 0) { num = 0; }
            if(num >= keyStr.Length) { num = keyStr.Length - 1; }

            KeyNum.text = keyStr[num]+"/５";
        }
        else
        {
            KeyNum.enabled = false;
        }
        
    }

}
