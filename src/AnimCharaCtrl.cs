/*
 * Runs per-object frame animations (texture frame cycling, alpha fades, axis scaling and two
 * combined fade-and-scale effects) and can pause or resume every started instance. AnimeStart
 * launches a coroutine that sets the starting pose at once, waits the given delay, then swaps in a
 * fresh AnimePtData in PLAY state for that type. Each frame, Update advances every entry's timers
 * and passes it to AnimeUpdate, which applies one step and then ends, loops or destroys the
 * object. Start fetches the texture pool and camera that the texture and billboard paths use, and
 * adds the instance to the static list that Pause and Resume walk.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class AnimCharaCtrl : MonoBehaviour {
	
	/// <summary>
	/// Animation kinds; AnimeUpdate has no case for NULL or MAX, while AnimeStartCT builds them
	/// like TEXCHANGE through its default branch.
	/// </summary>
	public enum ATYPE{
		NULL=0,
		TEXCHANGE,
		FADE,
		SCALING_CX,
		SCALING_CY,
		APPEA_DEAD_EFFECT_A,
		DEAD_EFFECT_A,
		MAX
	}

	/// <summary>
	/// Direction for FADE and the scaling types: IN grows toward 1, OUT shrinks toward 0, OUT_OVER
	/// grows toward 2 (scaling only); FADE treats every value but IN as fading out.
	/// </summary>
	public enum PROGRESS{
		NULL=0,
		IN,
		OUT,
		OUT_OVER
	}

	
	/// <summary>
	/// AnimeUpdate acts only on PLAY and END; an entry in any other state stays in the list without
	/// changing.
	/// </summary>
	public enum ASTATUS{
		NULL=0,
		WAIT,
		RESERVE,
		PLAY,
		END,
		MAX
	}
	
	
	/// <summary>
	/// Chosen when an entry reaches its step limit: LOOP restarts it, anything else sets END, and
	/// an END entry with DISAPPEAR destroys the game object on its next step.
	/// </summary>
	public enum ENDPROGRESS{
		NULL=0,
		WAIT,
		LOOP,
		DISAPPEAR
	}


	/// <summary>
	/// Private and set only here, so the sprite branch of ChangeTexture, ChangeAlpha and
	/// AnimeStartCT is the one taken.
	/// </summary>
	IMAGEFTYPE m_ImageType=IMAGEFTYPE.SPRITE;
	public PTTYPE m_TexType=PTTYPE.NULL;
	public PSTYPE m_SpriteType=PSTYPE.NULL;
	/// <summary>
	/// Seconds between frame changes for TEXCHANGE entries, copied into their m_Wait when the entry
	/// is built.
	/// </summary>
	public float m_ImageAnimeTim=0.2f;

	/// <summary>
	/// State of one running animation: m_Time is cleared after every step and paces TEXCHANGE,
	/// m_ProgressTime keeps growing for time-based interpolation, m_Frm counts steps against the
	/// m_CntMax limit.
	/// </summary>
	public class AnimePtData{
		public ATYPE m_Type;
		public ASTATUS m_Status;
		public PROGRESS m_ProgressFg;
		public ENDPROGRESS m_EndProgress;
		public float m_Wait;
		public float m_Time;
		public int m_Frm;
		public int m_CntMax;
		public float m_ProgressTime;
		public float m_Endtime;
		
		public AnimePtData(ATYPE atype,PROGRESS progress,ENDPROGRESS end_progress,float wait,int cnt)
		{
			ReSet();
			m_Type=atype;
			m_ProgressFg=progress;
			m_EndProgress=end_progress;
			m_Wait=wait;
			m_CntMax=cnt;
		}
		
		/// <summary>
		/// Time-based form: the step limit is the duration times GameData.m_FPS, truncated, so 0.5
		/// s at 60 fps gives 30 steps; m_Wait stays 0.
		/// </summary>
		public AnimePtData(ATYPE atype,PROGRESS progress,ENDPROGRESS end_progress,float end_time)
		{
			ReSet();
			m_Type=atype;
			m_ProgressFg=progress;
			m_EndProgress=end_progress;
			m_Endtime = end_time;

			m_CntMax=(int)(end_time*GameData.m_FPS);
		}
		
		public void Start(){
			m_Status=ASTATUS.PLAY;
		}
		
		/// <summary>
		/// Clears counters and sets status to NULL but keeps type, progress, limits and wait, so
		/// Start must follow for the entry to play again.
		/// </summary>
		public void ReSet(){
			m_Status=ASTATUS.NULL;
			m_Frm=0;
			m_Time=0.0f;
			m_ProgressTime=0.0f;
		}
	};
	
	/// <summary>
	/// AnimeStartCT removes entries of a type right before adding one, so the list holds at most
	/// one entry per ATYPE.
	/// </summary>
	List<AnimePtData> m_AnimePtList;
	
	//アニメ用データ
	Vector3 m_positionF;//オブジェクトを配置して使われる想定だから初期値がある
	Vector3 m_scaleF;
	Vector3 m_rotF;//オブジェクトを配置して使われる想定だから初期値がある
	Color m_colorF;//初期色
	
	
	
	
	public bool m_BillboardFg;
	public SpriteRenderer m_SpriteRender;//スプライトの場合
	int m_shader_fg;
	/// <summary>
	/// Material created per instance in Start and destroyed with it in OnDestroy.
	/// </summary>
	Material m_materiarl;


	PoolTexture m_PoolTexture;//プール（スタティック）
	GameObject m_CObject;//カメラを指定。
    
    /// <summary>
    /// Started instances only, since they are added in Start; removed on destroy.
    /// </summary>
    private static List<AnimCharaCtrl> targets = new List<AnimCharaCtrl>();

    public virtual void OnDestroy()
    {
        targets.Remove( this );
        if( m_materiarl ) Destroy( m_materiarl );
    }

    /// <summary>
    /// Builds the list here rather than in Start so AnimeStart called before Start already finds
    /// it.
    /// </summary>
    public virtual void Awake() {
		m_AnimePtList= new List<AnimePtData>();
		
		//初期値
		m_positionF = transform.position;//生成される角度で初期位置が入る
		m_scaleF = transform.localScale;//生成される角度で初期位置が入る
		m_rotF = transform.localEulerAngles;
		
		
	}
	
	public virtual void Start () {
		
		m_PoolTexture=SingletonMonoBehaviour<GameData>.Instance.GetPoolTexture();
		m_CObject=SingletonMonoBehaviour<GameData>.Instance.GetMainCameraObject();


        targets.Add( this );
        // Swaps in a fresh Sprites/Default material, reading sprite and tint first and writing
        // them back so the swap keeps them; a null sprite is not written back.
        if (m_SpriteRender)
        {
            Sprite sprite = m_SpriteRender.sprite;
            Color color = m_SpriteRender.color;


            //マテリアル生成＋スプライト初期化＋色初期化。

            m_materiarl = new Material(Shader.Find("Sprites/Default"));
            m_SpriteRender.material = m_materiarl;
            if (sprite)    m_SpriteRender.sprite = sprite;
            m_SpriteRender.color = color;
            color = m_SpriteRender.color;

        }
		// Shows frame 0 of the configured sequence; if the pool returns no image the current one
		// stays.
		ChangeTexture(0);
	}
	
	/// <summary>
	/// Only TEXCHANGE waits for m_Time to reach m_Wait (0.2 s at about 60 fps steps roughly every
	/// 12 frames); other types step every frame, so their speed follows the frame rate. Resetting
	/// m_Time drops any overshoot.
	/// </summary>
	public virtual void Update () {

		if(m_AnimePtList!=null && m_AnimePtList.Count>0)
		{
			foreach(AnimePtData AD in m_AnimePtList)
			{
				AD.m_Time+=Time.smoothDeltaTime;
				AD.m_ProgressTime+=Time.smoothDeltaTime;
				bool flg=true;
				if(AD.m_Type==ATYPE.TEXCHANGE)
				{
					if(AD.m_Time<AD.m_Wait)
					{
						flg=false;
					}
				}
				
				if(flg)
				{	AD.m_Time=0.0f;
					AnimeUpdate(AD);
				}
			}
		}

		if(m_BillboardFg)//常にカメラを向く
			transform.LookAt(m_CObject.transform);
	}
	
	public virtual void FixedUpdate () {

		
		
	}

	
	/// <summary>
	/// Applies one step. On reaching the limit it loops or ends and returns without applying the
	/// effect that step. Fade and scaling entries can also end themselves early by setting END.
	/// </summary>
	public void AnimeUpdate(AnimePtData a_data)
	{
		
		if(a_data.m_Status==ASTATUS.END)
		{
			if(a_data.m_EndProgress==ENDPROGRESS.DISAPPEAR)
			{
				DestroyObject(this.gameObject);
				return;
			}
		}
		else if(a_data.m_Status==ASTATUS.PLAY)
		{
			a_data.m_Frm++;
			if(a_data.m_Frm>=a_data.m_CntMax)
			{
				if(a_data.m_EndProgress==ENDPROGRESS.LOOP)
				{
					a_data.ReSet();				
					a_data.Start();
					// After ReSet m_Frm is 0, so any looping entry, not just TEXCHANGE, shows the
					// first texture frame again.
					ChangeTexture(a_data.m_Frm);
				}
				else
				{
					a_data.m_Status=ASTATUS.END;
				}
				return;
			}
			Color Col=m_SpriteRender.color;
			float addScale=0.2f;
			float addFad=0.01f;
			float nextScale=1.0f;

			switch (a_data.m_Type) {
			// m_Frm is already incremented, so the first step shows frame 1 and the last shown is
			// m_CntMax-1; with 4 frames, steps show 1, 2, 3 and the fourth step loops or ends.
			case ATYPE.TEXCHANGE:
				ChangeTexture(a_data.m_Frm);
				break;


			case ATYPE.FADE:
				// Exact comparison works because ChangeAlpha clamps to exactly 0 or 1; fading in
				// from 0.01 by 0.01 takes about 99 steps, under the 120-step limit.
				if(a_data.m_ProgressFg==PROGRESS.IN)
				{
					if(ChangeAlpha(addFad,1)==1.0f)
					{
						a_data.m_Status=ASTATUS.END;
					}
				}
				else
				{
					if(ChangeAlpha(-addFad,1)==0.0f)
					{
						a_data.m_Status=ASTATUS.END;
					}
				}

				break;

		// The test uses the scale before adding, so x may pass the bound by up to one step before
		// a later step clamps it and sets END; growing from 0 by 0.2 takes about six steps. With
		// PROGRESS.NULL no branch runs and only the 30-step limit ends the entry.
		case ATYPE.SCALING_CX:
				if(a_data.m_ProgressFg==PROGRESS.IN)
				{
					nextScale=transform.localScale.x+addScale;
					if(transform.localScale.x>=1.0f)
					{
						transform.localScale = new Vector3(1.0f,transform.localScale.y,transform.localScale.z);
						a_data.m_Status=ASTATUS.END;
					}
					else
						transform.localScale = new Vector3(nextScale,transform.localScale.y,transform.localScale.z);
				}
				else if(a_data.m_ProgressFg==PROGRESS.OUT)
				{
					nextScale=transform.localScale.x-addScale;
					if(transform.localScale.x<=0.0f)
					{
						transform.localScale = new Vector3(0.0f,transform.localScale.y,transform.localScale.z);
						a_data.m_Status=ASTATUS.END;
					}
					else
						transform.localScale = new Vector3(nextScale,transform.localScale.y,transform.localScale.z);
				}
				else if(a_data.m_ProgressFg==PROGRESS.OUT_OVER)
				{
					nextScale=transform.localScale.x+addScale;
					if(transform.localScale.x>=2.0f)
					{
						transform.localScale = new Vector3(2.0f,transform.localScale.y,transform.localScale.z);
						a_data.m_Status=ASTATUS.END;
					}
					else
						transform.localScale = new Vector3(nextScale,transform.localScale.y,transform.localScale.z);
				}
			break;
			


			// Same as SCALING_CX on the y axis.
			case ATYPE.SCALING_CY:
				if(a_data.m_ProgressFg==PROGRESS.IN)
				{
					nextScale=transform.localScale.y+addScale;
					if(transform.localScale.y>=1.0f)
					{
						transform.localScale = new Vector3(transform.localScale.x,1.0f,transform.localScale.z);
						a_data.m_Status=ASTATUS.END;
					}
					else
						transform.localScale = new Vector3(transform.localScale.x,nextScale,transform.localScale.z);
				}
				else if(a_data.m_ProgressFg==PROGRESS.OUT)
				{
					nextScale=transform.localScale.y-addScale;
					if(transform.localScale.y<=0.0f)
					{
						transform.localScale = new Vector3(transform.localScale.x,0.0f,transform.localScale.z);
						a_data.m_Status=ASTATUS.END;
					}
					else
						transform.localScale = new Vector3(transform.localScale.x,nextScale,transform.localScale.z);
				}
				else if(a_data.m_ProgressFg==PROGRESS.OUT_OVER)
				{
					nextScale=transform.localScale.y+addScale;
					if(transform.localScale.y>=2.0f)
					{
						transform.localScale = new Vector3(transform.localScale.x,2.0f,transform.localScale.z);
						a_data.m_Status=ASTATUS.END;
					}
					else
						transform.localScale = new Vector3(transform.localScale.x,nextScale,transform.localScale.z);
				}
				break;
			// Driven by elapsed time over m_Endtime with clamped Lerp: at 0.25 s of 0.5 s, alpha
			// is 0.5 and uniform scale 0.875. It ends only through the step limit.
			case ATYPE.APPEA_DEAD_EFFECT_A:
			{
				ChangeAlpha(Mathf.Lerp(1.0f, 0.0f, a_data.m_ProgressTime /a_data.m_Endtime),2);

				float proScaleS=0.25f;
				float proScaleE=1.5f;
				Vector3 scalestar=new Vector3(proScaleS,proScaleS,proScaleS);
				Vector3 scaleend=new Vector3(proScaleE,proScaleE,proScaleE);
				transform.localScale=Vector3.Lerp(scalestar, scaleend, a_data.m_ProgressTime /a_data.m_Endtime);

				break;
			}
			// Alpha drops 0.05 per step, so from full it reaches 0 and ends after 20 steps; scale
			// still grows that step, and x sets all three axes (1.0 becomes 3.0 after 20 steps).
			case ATYPE.DEAD_EFFECT_A:
				if(ChangeAlpha(-0.05f,1)==0.0f)
				{
					a_data.m_Status=ASTATUS.END;
				}
				addScale=0.1f;
				nextScale=transform.localScale.x+addScale;
				transform.localScale = new Vector3(nextScale,nextScale,nextScale);//ｘｙｚ同値
				break;
				
				
			}
			
			
		}
	}
	
	
	
	/// <summary>
	/// Non-sprite path writes the shared material, which changes every renderer using it.
	/// </summary>
	void ChangeTexture(int frm)//切り替える
	{
		if (m_ImageType == IMAGEFTYPE.SPRITE) {

						Sprite TexSprite = m_PoolTexture.GetSprite (m_SpriteType, frm);
						if (TexSprite) {
								m_SpriteRender.sprite = TexSprite;
						}
				} else {
					Texture tmptex=m_PoolTexture.GetTexture(m_TexType,frm);
					if(tmptex)
					{
						GetComponent<Renderer> ().sharedMaterial.mainTexture = tmptex; 
					}
				}

	}
	
	/// <summary>
	/// Mode 1 adds to the current alpha; 0 and any other value set it outright. The result is
	/// clamped to 0..1 and returned.
	/// </summary>
	float ChangeAlpha(float add_alpha,int fg)//α値を切り替える
	{
		float ret=0.0f;
		if (m_ImageType == IMAGEFTYPE.SPRITE) {
						Color col = m_SpriteRender.color;
						if (fg == 0) {
								col.a = add_alpha;
						} else if (fg == 1) {
								col.a += add_alpha;
						} else {
								col.a = add_alpha;
						}
				
						if (col.a > 1.0f)
								col.a = 1.0f;
						if (col.a < 0.0f)
								col.a = 0.0f;
				
				
						m_SpriteRender.color = col;
				
						ret = col.a;
				} else {
						Color col = GetComponent<Renderer>().sharedMaterial.GetColor("_TintColor");
				
						if (fg == 0) {
								col.a = add_alpha;
						} else if (fg == 1) {
								col.a += add_alpha;
						} else {
								col.a = add_alpha;
						}
				
						if (col.a > 1.0f)
								col.a = 1.0f;
						if (col.a < 0.0f)
								col.a = 0.0f;
				
				
						GetComponent<Renderer> ().sharedMaterial.SetColor("_TintColor", col);    
				
				
						GetComponent<Renderer> ().sharedMaterial.SetColor("_TintColor", col);
						ret = col.a;
				}
	
		return ret;
	}
	
	public bool AnimeStart(ATYPE atype)
	{
		return AnimeStart(atype,PROGRESS.NULL,ENDPROGRESS.NULL);
	}
	
	public bool AnimeStart(ATYPE atype,PROGRESS progress,ENDPROGRESS end_progress)
	{
		return AnimeStart(atype,progress,end_progress,0.0f);
	}
	
	/// <summary>
	/// Random delay of 0 to 0.5 s so objects started together don't step in unison.
	/// </summary>
	public bool AnimeStartRand(ATYPE atype,PROGRESS progress,ENDPROGRESS end_progress)
	{
		return AnimeStart(atype,progress,end_progress,UnityEngine.Random.Range(0.0f,0.5f));
	}
	
	/// <summary>
	/// Always returns true; the entry appears only after the coroutine's delay.
	/// </summary>
	public bool AnimeStart(ATYPE atype,PROGRESS progress,ENDPROGRESS end_progress,float dtime)
	{
		
		StartCoroutine(AnimeStartCT(atype,progress,end_progress,dtime));
		
		return true;
	}
	
	/// <summary>
	/// The first removal stops an old entry of the type at once, before the delay.
	/// </summary>
	IEnumerator AnimeStartCT(ATYPE atype,PROGRESS progress,ENDPROGRESS end_progress,float dtime=0.0f)
	{
		
		
		//念のため
		if(m_AnimePtList!=null && m_AnimePtList.Count>0)
		{
			m_AnimePtList.RemoveAll(dd => dd.m_Type==atype);//消す
		}
		
		
		switch (atype) {
			
			case ATYPE.FADE://フェードと拡大は同じにしないとダメだが・・・。
				if (progress == PROGRESS.IN) {	
						ChangeAlpha (0.01f, 0);
				} else {
						ChangeAlpha (1.0f, 0);//つけっぱなし
				}
				break;

			case ATYPE.SCALING_CX:
				if (progress == PROGRESS.IN) {	
						transform.localScale = new Vector3 (0, transform.localScale.y, transform.localScale.z);
				} else {
						transform.localScale = new Vector3 (1.0f, transform.localScale.y, transform.localScale.z);//つけっぱなし
				}
				break;


			case ATYPE.SCALING_CY:
				if (progress == PROGRESS.IN) {	
						transform.localScale = new Vector3 (transform.localScale.x, 0, transform.localScale.z);
				} else {
						transform.localScale = new Vector3 (transform.localScale.x, 1, transform.localScale.z);
				//つけっぱなし
				}
				break;
			case ATYPE.APPEA_DEAD_EFFECT_A:
			{
				float proScaleS=0.25f;
				transform.localScale = new Vector3 (proScaleS, proScaleS, proScaleS);
				break;
			}
		}
		
		
		
		// The starting pose is set at once; the entry is added only after the delay, in place of
		// any entry of its type added meanwhile.
		yield return new WaitForSeconds (dtime);
		m_AnimePtList.RemoveAll(dd => dd.m_Type==atype);
		
		
		// Update checks m_Wait only for TEXCHANGE, so for FADE and scaling the step counts (120
		// and 30) set the limit.
		float fps = Application.targetFrameRate;
		float ra=1.0f;
		
		AnimePtData adata;
		switch (atype) {
		case ATYPE.FADE:
		adata = new AnimePtData(atype, progress, end_progress, 1.0f / fps, (int)(120 * ra));
			adata.m_Status = ASTATUS.PLAY;
			m_AnimePtList.Add(adata);
						break;
		case ATYPE.SCALING_CX:
		case ATYPE.SCALING_CY:
		adata = new AnimePtData(atype, progress, end_progress, 1.0f / fps, (int)(30 * ra));
			adata.m_Status = ASTATUS.PLAY;
			m_AnimePtList.Add(adata);
						break;
		case ATYPE.APPEA_DEAD_EFFECT_A:
						adata = new AnimePtData (atype, progress, end_progress, 0.5f);
						adata.m_Status = ASTATUS.PLAY;
						m_AnimePtList.Add (adata);
						break;
		case ATYPE.DEAD_EFFECT_A:
						adata = new AnimePtData (atype, progress, end_progress, 0.5f);
						adata.m_Status = ASTATUS.PLAY;
						m_AnimePtList.Add (adata);
						break;
		// Step limit is the sequence's frame count, so a LOOP entry wraps to frame 0 after the
		// last frame.
		case ATYPE.TEXCHANGE:
		default:
			if (m_ImageType == IMAGEFTYPE.SPRITE) {
				adata = new AnimePtData (atype, progress, end_progress, m_ImageAnimeTim, m_PoolTexture.GetSpriteFrmMax (m_SpriteType));
			} else {
					adata = new AnimePtData (atype, progress, end_progress, m_ImageAnimeTim, m_PoolTexture.GetTexFrmMax (m_TexType));
			}
			adata.m_Status = ASTATUS.PLAY;
			m_AnimePtList.Add (adata);
						break;
		}
		yield break;
	}
	
	/// <summary>
	/// Entries still in their start delay aren't listed yet, so this returns false during the
	/// delay; END entries don't count.
	/// </summary>
	public bool DoAnime(){//boolを返すので使う。
		if (m_AnimePtList == null) {
			return false;
		}
		foreach (AnimePtData adata in m_AnimePtList) {
						if (adata.m_Status == ASTATUS.PLAY) {
								return true;
						}
				}
		return false;
	}
	
	
	/// <summary>
	/// Only existing entries change and only TEXCHANGE uses m_Wait; entries added later take
	/// m_ImageAnimeTim again.
	/// </summary>
	public void ChangeAnimationSpeed(ATYPE atype ,float time)
	{
		if (m_AnimePtList != null) {
			foreach (AnimePtData adata in m_AnimePtList) {
				if(atype!=adata.m_Type)continue;
				adata.m_Wait = time;
			}
				}
			
	}

    /// <summary>
    /// Hands out the live static list itself.
    /// </summary>
    public static List<AnimCharaCtrl> GetAnimeListData(){
        return targets;
    }




    /// <summary>
    /// pauseBehavs being non-null marks the paused state for OnPause and OnResume.
    /// </summary>
    private Behaviour[] pauseBehavs;
    private Rigidbody[] rgBodies;
    private Vector3[] rgBodyVels;
    private Vector3[] rgBodyAVels;
    private Rigidbody2D[] rg2dBodies;
    private Vector2[] rg2dBodyVels;
    private float[] rg2dBodyAVels;
    /// <summary>
    /// Disables every enabled Behaviour here and in children, this one included, which stops
    /// Update; coroutines keep running, so a delayed AnimeStart can still add its entry. Awake
    /// rigidbodies are put to sleep after their velocities are saved.
    /// </summary>
    void OnPause()
    {
        if( pauseBehavs != null ) return;

        pauseBehavs = Array.FindAll(
            GetComponentsInChildren<Behaviour>(),
            obj => obj.enabled
        );
        foreach( var behav in pauseBehavs )
            behav.enabled = false;

        rgBodies = Array.FindAll(
            GetComponentsInChildren<Rigidbody>(),
            obj => !obj.IsSleeping()
        );
        rgBodyVels = new Vector3[rgBodies.Length];
        rgBodyAVels = new Vector3[rgBodies.Length];
        for( int i=0; i<rgBodies.Length; i++ )
        {
            rgBodyVels[i] = rgBodies[i].velocity;
            rgBodyAVels[i] = rgBodies[i].angularVelocity;
            rgBodies[i].Sleep();
        }

        rg2dBodies = Array.FindAll(
            GetComponentsInChildren<Rigidbody2D>(),
            obj => !obj.IsSleeping()
        );
        rg2dBodyVels = new Vector2[rg2dBodies.Length];
        rg2dBodyAVels = new float[rg2dBodies.Length];
        for( int i=0; i<rg2dBodies.Length; i++ )
        {
            rg2dBodyVels[i] = rg2dBodies[i].velocity;
            rg2dBodyAVels[i] = rg2dBodies[i].angularVelocity;
            rg2dBodies[i].Sleep();
        }
    }

    /// <summary>
    /// Re-enables only what OnPause disabled, skipping destroyed objects; velocities go back only
    /// to non-kinematic bodies. Clearing the arrays lets the next pause run.
    /// </summary>
    void OnResume()
    {
        if( pauseBehavs == null ) return;

        foreach( var behav in pauseBehavs )
            if( behav )
                behav.enabled = true;
        
        for( int i=0; i<rgBodies.Length; i++ )
        {
            if( !rgBodies[i] )
            {
                Debug.Log(((UnityEngine.Object)rgBodies[i]).ToString() + " "+ rgBodyVels[i].ToString() + " "+  rgBodyAVels[i].ToString());
                continue;
            }

            rgBodies[i].WakeUp();
            if( rgBodies[i].isKinematic ) continue;
            rgBodies[i].velocity = rgBodyVels[i];
            rgBodies[i].angularVelocity = rgBodyAVels[i];
        }

        for( int i=0; i<rg2dBodies.Length; i++ )
        {
            if( !rg2dBodies[i] ) continue;
            rg2dBodies[i].WakeUp();
            if( rg2dBodies[i].isKinematic ) continue;
            rg2dBodies[i].velocity = rg2dBodyVels[i];
            rg2dBodies[i].angularVelocity = rg2dBodyAVels[i];
        }

        pauseBehavs = null;
        rgBodies = null;
        rgBodyVels = null;
        rgBodyAVels = null;
        rg2dBodies = null;
        rg2dBodyVels = null;
        rg2dBodyAVels = null;
    }


    /// <summary>
    /// The truthiness check skips destroyed instances still in the list.
    /// </summary>
    public static void Pause()
    {
        foreach( var anim in targets )
            if( anim ) anim.OnPause();
    }

    public static void Resume()
    {
        foreach( var anim in targets )
            if( anim ) anim.OnResume();
    }




}
