/*
 * Sets the UIPanel clip region and local position at start from the exact screen pixel width.
 * Widths in the first two groups get identical values, and any other width keeps the values set in
 * the scene.
 */
using UnityEngine;

public class ScrollPanelSetPosition : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        // Example: widths of 480 or less, or exactly 768 or 600, match here, while 1000 matches no
        // group.
        if (Screen.width <= 480 || Screen.width == 768 || Screen.width == 600)
        {
            GetComponent<UIPanel>().baseClipRegion = new Vector4(0, -408f, 61.5f, 854f);
            // The y offset is the clip region's center offset with its sign flipped.
            this.transform.localPosition = new Vector3(0, 408f, -1);
        }
        // A width of 1080 matches here and gets the same values as the first group.
        if (Screen.width == 540 || Screen.width == 720 || Screen.width == 1080 || Screen.width == 1440 || Screen.width == 1532)
        {
            GetComponent<UIPanel>().baseClipRegion = new Vector4(0, -408f, 61.5f, 854f);
            this.transform.localPosition = new Vector3(0, 408f, -1);
        }
        if (Screen.width == 800 || Screen.width == 1200 || Screen.width == 1600 || Screen.width == 1280)
        {
            
        }
        if (Screen.width == 1920)
        {

        }
    }
}
