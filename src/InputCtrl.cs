/*
 * Turns mouse and single-finger touch input into one per-frame status, screen position and drag
 * delta that other code polls through the getters. Update runs once per frame. It follows a press
 * that is still held, detects press and release from either the mouse button or the first touch,
 * and then runs a timer that turns a second press within 0.3 seconds into DOUBLETAP. The mouse and
 * touch paths share the press and move flags, so a finger press starts the same drag tracking as a
 * mouse press.
 */
using UnityEngine;

// InputControl
public class InputCtrl : MonoBehaviour 
{
    // タッチ状態用の列挙型
    public enum TouchStatus
    {
        NULL,           // 何もしてない
        TOUCH,          // 指で触れ始めて
        TOUCHUP,        // 指が離された
        DOUBLETAP,      // 指が2回触れた
        SWAIP,          // スワイプ中
        PINCI_IN,       // ピンチイン中
        PINCI_OUT,      // ピンチアウト中
    };

    /// <summary>
    /// Only the end of Update writes this, so while the game is paused the status from the last
    /// unpaused frame keeps being returned.
    /// </summary>
    private TouchStatus m_TouchStatus;

	/// <summary>
	/// Double-tap state: a lone TOUCH sets start, doubleTapTime counts seconds since then, and end
	/// marks a detected double tap whose following TOUCHUP must be swallowed.
	/// </summary>
	private bool isDoubleTapStart;
	private bool isDoubleTapEnd;
	private float doubleTapTime;

    private Vector2 m_TouchPos = Vector2.zero;
    private Vector2 m_MoveVec = Vector2.zero;

    /// <summary>
    /// TouchPosF holds the previous frame's pointer position for the delta, and TouchPosStart holds
    /// the press position for the 15-pixel swipe test.
    /// </summary>
    private Vector2 TouchPosF = Vector2.zero;
    private Vector2 TouchPosStart = Vector2.zero;

    private bool onMouseDownFlg = false;
	private bool onMouseMoveFlg = false;

    // タッチ判定が有効なカメラ
	private Camera m_Camera = null;

    void Awake()
    {
        
    }


	void Start () 
	{
	
	}
	

    // タッチ状態の取得
    public TouchStatus GetTouchStatus()
    {
        return m_TouchStatus;
    }

    // タッチの座標を取得
    public Vector2 GetToutchPos()
    {
        return m_TouchPos;
    }

    // ワールド座標系でのタッチの座標を取得
    public Vector3 GetWoldToutchPos( Camera inCamera = null )
    {
        // The screen camera is fetched on first use and cached, and a camera passed in overrides
        // it for this call only.
        if( m_Camera == null )
        {
	        m_Camera = SingletonMonoBehaviour<GameData>.Instance.GetScreenCamera();
        }

        if( inCamera == null )
        {
            inCamera = m_Camera;
        }

        // The Vector2 widens with z = 0, which ScreenToWorldPoint treats as the distance in front
        // of the camera.
        return inCamera.ScreenToWorldPoint( GetToutchPos() );
    }

    // タッチの移動量
    public Vector2 GetMoveVec()
    {
        return m_MoveVec;
    }


	// Update is called once per frame
	void Update ()
	{
		if(SingletonMonoBehaviour<GameData>.Instance.IsPause())
		{
			return;
		}

        Vector2 TouchPos = Vector2.zero;
        TouchStatus inTouchStatus = TouchStatus.NULL;
		
		//PCのマウスでの操作 
		if(onMouseDownFlg == true) //なにか触ってるなら、Move中
		{
            // The position follows the pointer on every held frame, so GetToutchPos stays zero
            // only on frames with no press, drag or release.
            TouchPos = Input.mousePosition;

			//最初の座標と距離があったらスワイプと認識する
			if( Vector2.Distance(TouchPosStart,TouchPos) > 15)
			{
				// The flag lasts until release, so a drag that comes back near its start still
				// ends without a TOUCHUP.
				onMouseMoveFlg = true;	
				inTouchStatus = TouchStatus.SWAIP;
			}

            // Delta is previous position minus current, so it points opposite to the drag, e.g.
            // dragging right by 10 px gives x = -10. TouchPosF is then advanced so the next frame's
            // delta measures only its own step; the swipe test above measures from TouchPosStart.
            m_MoveVec.x = TouchPosF.x - Input.mousePosition.x;
            m_MoveVec.y = TouchPosF.y - Input.mousePosition.y;
            TouchPosF = Input.mousePosition;
        }
		
        if (Input.GetMouseButtonDown(0))
        {
            TouchPos = new Vector2( Input.mousePosition.x, Input.mousePosition.y );
			TouchPosF = TouchPosStart = TouchPos;
            inTouchStatus = TouchStatus.TOUCH;
			onMouseDownFlg = true;
        }
        else
        {
            // スマホからの入力
            if (Input.touchCount == 1)
            {
                Touch touch = Input.touches[0];
                if (touch.phase == TouchPhase.Began)
                {
                    TouchPos = touch.position;
					TouchPosF = TouchPosStart = TouchPos;
                    // A tapCount of 2 is the platform's own tap count; it reports DOUBLETAP
                    // directly and does not set the down flag.
                    if (touch.tapCount == 1)
                    {
                        inTouchStatus = TouchStatus.TOUCH;
						onMouseDownFlg = true;
                    }
                    else if( touch.tapCount == 2 )
                    {
                        inTouchStatus = TouchStatus.DOUBLETAP;
                    }
                }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            TouchPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

			// A release after a swipe reports NULL, so listeners for TOUCHUP see only taps.
			if(onMouseMoveFlg == true)
			{
				inTouchStatus = TouchStatus.NULL;
				
			}
			else
			{
            	inTouchStatus = TouchStatus.TOUCHUP;
			}
			onMouseDownFlg = false;
			onMouseMoveFlg = false;
        }
        else
        {
            // スマホからの入力
            if (Input.touchCount == 1)
            {
                Touch touch = Input.touches[0];
                if (touch.phase == TouchPhase.Ended)
                {
                    TouchPos = touch.position;
					
					if(onMouseMoveFlg == true)
					{
						inTouchStatus = TouchStatus.NULL;
						
					}
					else
					{
		            	inTouchStatus = TouchStatus.TOUCHUP;
					}
					onMouseDownFlg = false;
					onMouseMoveFlg = false;
                }
            }
        }

        // The release that ends the second tap of a double tap is swallowed, and all double-tap
        // state is reset.
        if (inTouchStatus == TouchStatus.TOUCHUP && isDoubleTapEnd)
        {
            isDoubleTapEnd = false;
            isDoubleTapStart = false;
            doubleTapTime = 0;
            inTouchStatus = TouchStatus.NULL;
        }
        // Example: a TOUCH at frame A sets start. Each later frame adds deltaTime, and a TOUCH
        // that arrives while the sum is still under 0.3 s becomes DOUBLETAP. At 0.3 s or more the
        // window closes without promoting that frame.
        if (isDoubleTapStart == true && inTouchStatus != TouchStatus.DOUBLETAP)
        {
            doubleTapTime += Time.deltaTime;
            if (doubleTapTime < 0.3f)
            {
                if (inTouchStatus == TouchStatus.TOUCH)
                {
                    isDoubleTapStart = false;
                    isDoubleTapEnd = true;
                    doubleTapTime = 0;
                    inTouchStatus = TouchStatus.DOUBLETAP;
                }
            }
            else
            {
                isDoubleTapStart = false;
                doubleTapTime = 0;
            }
        }
        else
        {
            if (inTouchStatus == TouchStatus.TOUCH)
                isDoubleTapStart = true;
        }


        m_TouchPos = TouchPos;
        m_TouchStatus = inTouchStatus;
    }
}
