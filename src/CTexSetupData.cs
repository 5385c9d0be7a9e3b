/*
 * Holds the setup of one image sequence: a texture or sprite type, frame count, name stems and a
 * position index; each constructor fills only its own type field, and the image lists start null.
 */
using UnityEngine;
using System.Collections.Generic;

//テクスチャ使用
	public class CTexSetupData
	{
		public int m_Cnt;//枚数
		public PTTYPE m_TypeT;
		public PSTYPE m_TypeS;
		public string m_Fname;//＋連番+拡張子　＋手前に ファイル所存パス
		public string m_Iname;//＋連番+.png
		
		//型保持
		public int m_TexPos;

		public List<Texture> m_textures;
		public List<Sprite> m_sprites;
		
		public CTexSetupData(PTTYPE type,int cnt,string fname)
		{
			m_Cnt=cnt;
			m_TypeT=type;
			m_Fname=fname;
			
			m_TexPos =0;
		}
		public CTexSetupData(PSTYPE type,int cnt,string fname,string iname)
		{
			m_Cnt=cnt;
			m_TypeS=type;
			m_Fname=fname;
			m_Iname = iname;
			
			m_TexPos =0;
		}
		
		
		public void SetTypePos(int pos)
		{
			m_TexPos =pos;
		}
	}
