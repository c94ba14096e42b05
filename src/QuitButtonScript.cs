/*
 * Shows a localized text line on the object named Label, and on click hides the parent dialog,
 * quitting the application first when the clicked object is Yes_Button.
 */
using System;
using UnityEngine;


public class QuitButtonScript : MonoBehaviour
{
    private TextAsset asset;
    private void Start()
    {
        if (transform.name == "Label")
        {
            asset = (TextAsset)Resources.Load("InAppInfo_" + MenuBtnControl.LanguageOption);
            // Uses index 13 of the newline-split language resource, so that resource needs at
            // least fourteen lines.
            GetComponent<UILabel>().text = asset.text.Split('\n')[13];
        }
    }
    void OnClick()
    {
        if (transform.name == "Yes_Button")
        {
            Application.Quit();
        }
        transform.parent.gameObject.SetActive(false);
    }
}
