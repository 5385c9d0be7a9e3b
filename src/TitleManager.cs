/*
 * Switches the title screen between closed, episode select and title modes, and runs the start
 * sequence. TitleOpen turns a type number into three flags and applies them to the panels and
 * start buttons. It must run before TitleStart, whose coroutine reads the same flags. The
 * coroutine waits for the music resources, plays the title music and shows the title panel. After
 * 0.25 s it opens the start root, unless episode select is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class TitleManager : MonoBehaviour
{
    public GameObject TitlePanel;

    public Animator StartRoot;
    public GameObject[] StartButton;

    public GameObject EPSelectPanel;

    private bool[] titleFg;

    // Use this for initialization
    void Start()
    {

    }

    public void TitleOpen(int type = 2)
    {
        // A new array on each call; index 0 is never set, and a type outside 0–2 leaves all flags
        // false, the same as CLOSE.
        titleFg = new bool[3];

        switch (type)
        {
            case 0: // CLOSE
                break;
            case 1: // EpSelect
                titleFg[1] = true;
                break;
            case 2: // TITLE
                titleFg[2] = true;
                break;
        }

        Init();
    }

    private void Init()
    {
        EPSelectPanel.SetActive(titleFg[1]);
        StartRoot.gameObject.SetActive(titleFg[1]);
        // Button 0 shows outside title mode and buttons 1 and 2 only in title mode, so type 1
        // shows only button 0.
        StartButton[0].SetActive(!titleFg[2]);
        StartButton[1].SetActive(titleFg[2]);
        StartButton[2].SetActive(titleFg[2]);
        // TitlePanel stays hidden until StartIE shows it.
        TitlePanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void TitleStart(bool isRestart = false, bool isClear = false)
    {
        // A clear result starts nothing.
        if (!isClear)
        {
            StartCoroutine(StartIE(isRestart));
        }
    }

    private IEnumerator StartIE(bool isRestart)
    {
        // Polls once per frame so BGM.Play runs only after the music resources have loaded.
        while (!BGM.singleton.IsResourcesLoaded)
        {
            yield return null;
        }
        BGM.Play(BGM.IDs.BGM_03);

        TitlePanel.SetActive(true);

        yield return new WaitForSeconds(0.25f);
        if (!titleFg[1])
        {
            // The flag is false inside this branch, so StartRoot is always activated before its
            // Open animation plays.
            StartRoot.gameObject.SetActive(!titleFg[1]);
            StartRoot.Play("Open");
        }
    }
    
    #region Tap Event
    public void OnTapStart()
    {
        EPSelectPanel.SetActive(true);
        EPSelectPanel.GetComponent<Animator>().Play("Open");

        SE.Play(SE.IDs.SE_02);

        GameManager.ShowExtraDialog();

        BGM.Stop();

        GA.GameStart();
    }

    public void OnTapTitle()
    {
        // 文字をフェードアウトしてタイトルを開く
        EPSelectPanel.GetComponent<Animator>().Play("Close");

        SE.Play(SE.IDs.SE_02);

        GameManager.ShowInterstitial();
    }

    public void OnTapPrivacyPolicy()
    {
        // Opens the privacy policy page outside the app.
        Application.OpenURL("http://www.publisher.example/privacy_policy");
    }

    #endregion
}
