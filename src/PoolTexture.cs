/*
 * Loads textures and sprites once in Awake and serves them by type and frame index. Awake fills
 * each m_texdatas entry's texture list, picks each m_spritedatas entry's sprites out of one array
 * of loaded sprites by generated name, collects the digit sprites num00 to num09 into
 * m_no_sprites, then unloads unused assets. The Get methods index both tables by the enum's int
 * value, and the static name helpers build the same names Awake searches for.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Pool texture. 
/// テキスチャのプール機能
/// </summary>
public class PoolTexture : SingletonMonoBehaviour<PoolTexture>
{
    public List<Sprite> m_sprites;
    public List<Sprite> m_no_sprites;

	/// <summary>
	/// Empty, so the texture loop in Awake does nothing and GetTexture and GetTexFrmMax return null
	/// or 0 for any non-negative type.
	/// </summary>
	private static CTexSetupData[] m_texdatas = new CTexSetupData[]
	{
	};
	
	/// <summary>
	/// Each entry gives a PSTYPE, a frame count, a resource path and a sprite base name; its
	/// position must equal the int value of its PSTYPE because lookups index by that value.
	/// </summary>
	public static CTexSetupData[] m_spritedatas = new CTexSetupData[]
	{
	    new CTexSetupData(PSTYPE.EF_TOUCH_POINT,1, "Sprite/General/goal_point_eff", "goal_point_eff"),
	    new CTexSetupData(PSTYPE.EF_CONLINE,1, "Sprite/General/line_effect", "line_effect"),
	};

	private void Awake()
	{
		// テクスチャの事前読み込み
	    for (int i = 0; i < m_texdatas.GetLength(0); ++i)
	    {
            CTexSetupData data = m_texdatas[i];
	        data.m_textures = new List<Texture>();
	        if (m_texdatas[i].m_Cnt == 1)
	        {
                data.m_textures.Add(LoadTexture(data.m_Fname));
	        }
	        else
	        {
	            for (int j = 0; j < data.m_Cnt; ++j)
	            {
	                data.m_textures.Add(LoadTexture(GetTexFileName(data.m_TypeT, j)));
	            }
	        }
	    }


        // スプライトのロード
        Sprite[] arySprite = Resources.LoadAll<Sprite>(String.Empty);

        for (int i = 0; i < m_spritedatas.GetLength(0); ++i)
	    {
            CTexSetupData data = m_spritedatas[i];

	        data.m_sprites = new List<Sprite>();
            for (int j = 0; j < data.m_Cnt; ++j)
            {
                int j1 = j;
                // Array.Find returns null when no sprite has the generated name, so a missing
                // sprite leaves a null entry instead of failing here.
                data.m_sprites.Add(Array.Find(arySprite, (sprite) => sprite.name.Equals(GetSpriteName(data.m_TypeS, j1))));
            }
	    }


        // 数字スプライトのロード
	    m_no_sprites = new List<Sprite>();
	    for (int j = 0; j < 10; ++j)
	    {
	        int j1 = j;
            // Example: j = 7 searches for the name num07.
            m_no_sprites.Add(Array.Find(arySprite, (sprite) => sprite.name.Equals("num" + j1.ToString("D2"))));
	    }

        // シーンリソース破棄
        Resources.UnloadUnusedAssets();
    }
	
    void Start ()
    {
		
	}

    // Update is called once per frame
    void Update()
    {
    }

	// テクスチャファイル名取得
	public static string GetTexFileName(PTTYPE type, int pos)
	{
		CTexSetupData data = m_texdatas[(int)type];
		if(data.m_Cnt==1)
		{
			return data.m_Fname;
		}
		// A single-frame entry uses its base name as is; otherwise the frame is appended as two
		// digits, so base fx with pos 2 gives fx02.
		return data.m_Fname + pos.ToString ("D2");
	}
	
	// スプライトファイル名取得
	public static string GetSpriteFileName(PSTYPE type)
	{
		CTexSetupData data = m_spritedatas[(int)type];
		return data.m_Fname;	
	}

	public static string GetSpriteName(PSTYPE type, int pos)
	{
		CTexSetupData data = m_spritedatas[(int)type];
		if(data.m_Cnt==1)
		{
			return data.m_Iname;
		}
		return data.m_Iname + pos.ToString ("D2");
	}

	// テクスチャのロード
	Texture LoadTexture(string fname)
	{
		return Resources.Load(fname) as Texture;
	}

	// スプライトのロード
	Sprite LoadSprite(string fname)
	{
		return Resources.Load<Sprite>(fname);
	}
	
	public static Sprite LoadSpritePac(string fileName, string spriteName)
	{
	    Sprite[] aryChipUnit = Resources.LoadAll<Sprite>(fileName);
		
		// Loads every sprite of fileName on each call and returns the one named spriteName, or
		// null if none matches.
		return Array.Find(aryChipUnit, (sprite) => sprite.name.Equals(spriteName));
	}
	
	// テクスチャの取得
	public Texture GetTexture(PTTYPE type, int frm)
	{
	    // Types past the end of the table and NULL give null; frm must be below that type's m_Cnt.
	    if (m_texdatas.GetLength(0) <= (int) type || type == PTTYPE.NULL)
	    {
            return null;
	    }
		return m_texdatas[(int)type].m_textures[frm];
	}

	// Sprite取得
	public Sprite GetSprite(PSTYPE type, int frm)
	{
	    if (m_spritedatas.GetLength(0) <= (int) type || type == PSTYPE.NULL)
	    {
	        return null;	        
	    }
		return m_spritedatas[(int)type].m_sprites[frm];
	}

	// Sprite取得
	public Texture GetSpriteInTexture(PSTYPE type, int frm)
	{
		Sprite spr = GetSprite(type, frm);
		if(spr ==null)
		{
			return null;
		}

		return spr.texture;
	}

	// テクスチャ数取得
	public int GetTexFrmMax(PTTYPE type)
	{
	    if (m_texdatas.GetLength(0) <= (int) type || type == PTTYPE.NULL)
	    {
	        return 0;
	    }
	    return m_texdatas [(int)type].m_Cnt;
	}
	
	// Sprite数取得
	public int GetSpriteFrmMax(PSTYPE type)
	{
	    if (m_spritedatas.GetLength(0) <= (int) type || type == PSTYPE.NULL)
	    {
	        return 0;
	    }
        return m_spritedatas[(int)type].m_Cnt;
	}

	// 数値の桁数取得ため、桁数分割リスト
	public List<int> SutiKetaBunri(int set_value)
	{
		// Splits a number into decimal digits, least significant first: 305 gives [5, 0, 3], 0
		// gives [0], and -12 gives [-2, -1].
		List<int> list = new List<int>();
		int kt=0;
		int val = set_value;;
		for(;;)
		{
			int val2 = val % 10;
			val = val / 10;
			list.Add(val2);
			if(val==0)
			{
				break;
			}
			kt++;
		}
		return list;
	}

    // 数字テクスチャ取得
    public Sprite GetNumTex(int num)
    {
        if (num < 0 || num >= 10)
        {
            return null;
        }
        return m_no_sprites[num];
    }

	// スケールベクトルの左右反転取得
	public Vector3 GetReverseSCVec(Vector3 VecSC, bool fg)
	{
		// Keeps the magnitude of x but makes it negative when fg is true and positive otherwise,
		// so 2 or -2 with fg true both give -2; y and z are unchanged.
		Vector3 vsc = VecSC;
		if(fg)
		{
			vsc.x = -1.0f * Mathf.Abs(vsc.x);
		}
		else
		{
			vsc.x = 1.0f * Mathf.Abs(vsc.x);
		}

		return vsc;
	}
}
