/*
 * Fades a full-screen black image in or out over a fixed time and reports the end of each fade
 * through a callback. Fade is the entry point: it starts a coroutine only when no fade is running,
 * and it stores the caller's callback for that run. FadeIn ends opaque in Stay with the loading
 * object shown. FadeOut ends transparent in None with the loading object hidden. The callback
 * receives the final State cast to int.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; // List
using UnityEngine.UI;

public class CoverCtrl : MonoBehaviour
{
    public const float FadeInTime = 0.4f;
    public const float FadeOutTime = 0.4f;

    /// <summary>
    /// None and Stay are the idle states in which Fade accepts a request; FadeIn and FadeOut mark a
    /// running coroutine.
    /// </summary>
    public enum States { None = -1, Stay = 0, FadeIn, FadeOut }
    public States State;
    public Image FadeImage;
    public GameObject LoadingObj;

    public delegate void OnFade( int state );
    public OnFade onfade;


    // Use this for initialization
    void Awake () {
        Init();
    }
	
    void Start()
    {
    }

    // Update is called once per frame
    void Update () {
    }

    public void Init()
    {
        State = States.None;
    }

    /// <summary>
    /// Stores the callback only when the fade starts; returns false while a fade is already
    /// running.
    /// </summary>
    public bool Fade( bool isin, OnFade onfade = null )
    {
        // Either direction may start from either idle state, so fading in again while in Stay
        // restarts from alpha 0.
        if( State == CoverCtrl.States.Stay || State == CoverCtrl.States.None )
        {
            this.onfade = onfade;
            if( isin )
            {
                StartCoroutine( FadeIn() );
            }
            else
            {
                StartCoroutine( FadeOut() );
            }
            
            return true;
        }

        return false;
    }

    public IEnumerator FadeIn()
    {
        State = CoverCtrl.States.FadeIn;

        LoadingObj.SetActive( true );
        float time = 0.0f;
        // While raycastTarget is on, the image catches taps on the UI behind it, during the fade
        // and while it stays opaque.
        FadeImage.raycastTarget = true;
        FadeImage.color = new Color( 0, 0, 0, 0 );
        while ( time < FadeInTime )
        {
            // Alpha is elapsed time over FadeInTime, so 0.2 s in gives 0.5. Time can overshoot
            // 0.4, so alpha is set to exactly 1 after the loop.
            FadeImage.color = new Color( 0, 0, 0, time/FadeInTime );
            time += Time.deltaTime;

            yield return null;
        }
        FadeImage.color = new Color( 0, 0, 0, 1 );

        State = CoverCtrl.States.Stay;

        if( onfade != null )
        {
            onfade( (int)State );
        }

        yield return null;
    }

    public IEnumerator FadeOut()
    {
        State = CoverCtrl.States.FadeOut;

        LoadingObj.SetActive( false );
        float time = FadeInTime;
        FadeImage.color = new Color( 0, 0, 0, 1 );
        // Both constants are 0.4, so alpha starts at 1; the loop runs until time drops below zero,
        // and alpha is then forced to 0.
        while ( time >= 0.0f )
        {
            FadeImage.color = new Color( 0, 0, 0, time/FadeOutTime );
            time -= Time.deltaTime;

            yield return null;
        }
        FadeImage.raycastTarget = false;
        FadeImage.color = new Color( 0, 0, 0, 0 );

        // Ending in None lets Fade accept a new request, and the callback receives -1.
        State = CoverCtrl.States.None;

        if( onfade != null )
        {
            onfade( (int)State );
        }

        yield return null;
    }

}
