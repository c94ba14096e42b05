/*
 * On awake, sets this object's vertical scale to 0.9 when the screen width is 480 or less or one
 * of the listed values. Any other width keeps its scene scale.
 */
using UnityEngine;

public class TapBtnReset : MonoBehaviour {

    void Awake()
    {
        if (Screen.width <= 480 || Screen.width == 768 || Screen.width == 600)
        {
            transform.localScale = new Vector3(1, 0.9f, 1);
        }
        // A width of 720 matches here and ends with a scale of (1, 0.9, 1).
        if (Screen.width == 540 || Screen.width == 720 || Screen.width == 1080 || Screen.width == 1440 || Screen.width == 1532)
        {
            transform.localScale = new Vector3(1, 0.9f, 1);
        }
        if (Screen.width == 800 || Screen.width == 1200 || Screen.width == 1600 || Screen.width == 1280)
        {
            
        }
        if (Screen.width == 1920)
        {

        }
    }
}
