/*
 * Pressing keypad 0 saves a screenshot as the first unused Screen_N.png in Application.dataPath;
 * if Screen_0 and Screen_1 exist, it writes Screen_2.
 */
using UnityEngine;
using System.IO;

public class Screenshoty : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Keypad0))
        {
            UdelejScreenShot();
        }
    }
    void UdelejScreenShot()
    {
        int i = 0;
        while (File.Exists(Application.dataPath + "/" + "Screen_" +i.ToString() + ".png"))
        {
            i++;
        }
        Application.CaptureScreenshot(Application.dataPath + "/" + "Screen_" +i.ToString() + ".png");
    }
}
