/*
 * Shows a character icon as a base Image on this object and an overlay Image on the object named
 * CharaOverlay. Init must run before SetBase or SetOverLay: it fetches both Images and loads
 * sheets Chara0 to Chara2 into CharaSpr, indexed by character ID then face ID.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CharaIconCtrl : MonoBehaviour
{
    public Image CharaIconBase;
    public Image CharaIconOL;

    public List<Sprite[]> CharaSpr;
    

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    public void Init()
    {
        CharaIconBase = GetComponent<Image>();
        CharaIconOL = GameObject.Find("CharaOverlay").GetComponent<Image>();
        CharaSpr = new List<Sprite[]>();
        
        for (int i = 0; i < 3; ++i)
        {
            CharaSpr.Add(Resources.LoadAll<Sprite>("sprite/UI/CharaIcon/Chara" + i));
        }
    }

    public void SetBase(int charaID,int faceID)
    {
        // A negative charaID hides the image, and -1 also keeps the current sprite.
        CharaIconBase.enabled = charaID >= 0;

			if (charaID == -1) {
				return;		
			}	

        CharaIconBase.sprite = CharaSpr[charaID][faceID];

    }

    public void SetOverLay(int charaID, int faceID)
    {
        CharaIconOL.enabled = charaID >= 0;


			if (charaID == -1) {
				return;		
			}	


        CharaIconOL.sprite = CharaSpr[charaID][faceID];
    }
}
