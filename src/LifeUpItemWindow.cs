/*
 * Controls one popup window through a static reference set in Awake, so ShowWindow works without
 * an object reference. It moves through Close, Busy and Stay. Opening plays the Open animation and
 * stays Busy for 0.5 s. Only in Stay does a tap close the window, which hides it, shrinks the item
 * view to zero and plays Close.
 */
using UnityEngine;
using System.Collections;

public class LifeUpItemWindow : MonoBehaviour
{
    static private LifeUpItemWindow singleton;

    public enum States{ Close, Stay, Busy }

    public GameObject ItemView;
    public GameObject Window;
    public Animator Anm;
    public States State;

    // Use this for initialization
    private void Awake () {
        singleton = this;
        // Starting closed sets State to Close, the only state from which IEShowWindow opens.
        Close();
	}

    static public void ShowWindow()
    {
        // Does nothing if no instance has run Awake.
        if ( singleton != null && singleton.gameObject != null )
        {
            singleton.StartCoroutine(singleton.IEShowWindow());
        }
    }

    public void OnOpen()
    {

    }

    public void Close()
    {
        Window.SetActive(false);
        ItemView.transform.localScale = Vector3.zero;
        Anm.Play("Close");
        State = States.Close;
    }

    public void OnTapClose()
    {
        if ( State == States.Stay )
        {
            Close();
        }
    }

    public IEnumerator IEShowWindow()
    {
        // Requests while Busy or Stay are ignored, so repeated calls cannot restart the animation.
        if ( State == States.Close )
        {
            State = States.Busy;
            singleton.ItemView.transform.localScale = Vector3.zero;
            singleton.Window.SetActive(true);
            Anm.Play("Open");

            // During this 0.5 s the state stays Busy, so OnTapClose ignores taps until the window
            // settles.
            float time = 0.5f;
            while ( time > 0.0f )
            {
                time -= Time.deltaTime;
                yield return null;
            }

            State = States.Stay;
        }
        yield return null;
    }
}
