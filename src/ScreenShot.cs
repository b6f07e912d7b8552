/*
 * Saves a screenshot into the project's data folder whenever Space is pressed.
 */
using UnityEngine;
using System;

public class ScreenShot : MonoBehaviour
{
    private string format;
    void Start()
    {
        format = "yyyy-MM-dd-HH-mm-ss";
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // The timestamp is precise to the second, so each file name is unique per second.
            Application.CaptureScreenshot(Application.dataPath + "/" + DateTime.Now.ToString(format) + ".png");
        }
    }
}
