/*
 * Sets the manualHeight of the UIRoot on the same GameObject once, in Awake, from the screen's
 * aspect ratio and the landscape flag. ExecuteInEditMode makes Awake run in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIRootEx : MonoBehaviour
{
    const int WindowScreenWidth = 480;
    const int WindowScreenHeight = 800;
    public bool m_IsLandscape = true;


	// Use this for initialization
	void Awake ()
    {
        float AspectRatio = (float)Screen.width / Screen.height;
        print(Screen.width + "/" + Screen.height);
        print(AspectRatio);
        if (m_IsLandscape)
        {
            if (AspectRatio < 1.5f)
            {
                // For example, a 1024x768 landscape screen gives 1.333 and a height of 360, while
                // 1920x1080 gives 1.778 and takes the 800 branch.
                GetComponent<UIRoot>().manualHeight = (int)(WindowScreenWidth / AspectRatio);
            }
            else
                GetComponent<UIRoot>().manualHeight = WindowScreenHeight;
        }
        else
        {
            AspectRatio = 1.0f / AspectRatio;
            if (AspectRatio < 1.5f)
            {
                GetComponent<UIRoot>().manualHeight = WindowScreenWidth;
            }
            else
                GetComponent<UIRoot>().manualHeight = (int)(WindowScreenHeight * AspectRatio);
        }
    }

    void Start ()
    {
    }
 
    // Update is called once per frame
    void Update () 
    {

    }

}
