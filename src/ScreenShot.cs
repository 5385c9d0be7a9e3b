/*
 * Saves a PNG screenshot when P is pressed. The file name joins the day, hour, minute, second and
 * tick count, so shots taken in quick succession still get different names.
 */
using UnityEngine;
using System;

public class ScreenShot : MonoBehaviour {
    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown (KeyCode.P)) {//设定截屏快捷键
            Application.CaptureScreenshot ("picture" + System.DateTime.Now.Day.ToString() +System.DateTime.Now.Hour.ToString() +System.DateTime.Now.Minute.ToString() +System.DateTime.Now.Second.ToString() + System.DateTime.Now.Ticks.ToString() + ".png");
        }

    }

}
