/*
 * Shows a ripple where the primary mouse button or a touch is released. A release moves Body there
 * and resets Phase to 0. Each frame UpdateSize grows the scale with Phase and fades Body out, and
 * hides it once Phase reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TapEffect : MonoBehaviour {

    public const float MaxTime = 0.4f;
    public const float PhaseMax = 1.0f;

    public Camera EffectCamera;
    public Image Body;

    public float Phase;
    public Canvas EffectCanvas;

    // Use this for initialization
    void Awake () {
        // Starting at PhaseMax keeps the ripple hidden until the first release.
        Phase = PhaseMax;

    }

    // Use this for initialization
    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        UpdateTouch();
        UpdateSize();
    }

    public void UpdateTouch()
    {
        if (Input.GetMouseButtonUp(0))
        {
            UpdatePos(Input.mousePosition);
        }
    }

    public void UpdatePos(Vector3 mousepos)
    {
        Vector3 point = EffectCamera.ScreenToWorldPoint( mousepos );
        Body.transform.position = new Vector3( mousepos.x,mousepos.y,Body.transform.position.z );
        Phase = 0.0f;
    }

    public void UpdateSize()
    {
        if (Phase < PhaseMax)
        {
            Body.enabled = true;

            // Phase reaches 1 after MaxTime seconds; at 60 fps each frame adds about 0.0167/0.4 ≈
            // 0.042, so about 24 frames. Alpha falls from 0.2 to 0 over the same span, for example
            // 0.1 at Phase 0.5.
            Phase += Time.deltaTime / TapEffect.MaxTime;
            transform.localScale = new Vector3(Phase, Phase, Phase );

            Body.color = new Color(1.0f, 1.0f, 1.0f, (1.0f - Phase) * 0.2f);
        }
        else
        {
            Body.enabled = false;
        }
    }
}
