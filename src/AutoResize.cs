/*
 * Runs once at Start and lays out this object, an optional content popup and close button for the
 * current screen width. Widths are matched against three disjoint sets, so at most one branch
 * runs; a width in none of them, such as 900, leaves every transform as the scene set it. Each
 * branch reads this object's position from its own pair of public fields.
 */
using UnityEngine;

public class AutoResize : MonoBehaviour
{
    public float X_Iphone4 = 0.0f;
    public float Y_Iphone4 = 0.0f;
    public float X_480 = 0.0f;
    public float Y_480 = 0.0f;
    public float X_720 = 0.0f;
    public float Y_720 = 0.0f;
    public float X_1200 = 0.0f;
    public float Y_1200 = 0.0f;
    public Transform ContentPopup;
    public Transform CloseButton;
  
    void Start() 
    {
        // Widths up to 480 match by range, while 600 and 768 are listed exactly; 601 falls through
        // every check.
        if (Screen.width <= 480 || Screen.width == 768 || Screen.width == 600)
        {
            transform.localPosition = new Vector3(X_480, Y_480, 0);
            if (ContentPopup)
            {
                ContentPopup.localPosition = new Vector3(0, -450, 1);
                ContentPopup.localScale = new Vector3(567f,119.0f, 1);
            }
            if (CloseButton)
            {
                CloseButton.localPosition = new Vector3(261.0f,-404 ,  0);
                CloseButton.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            // The sprite height is only changed on objects that also carry a UIEventListener.
            if (transform.GetComponent<UIEventListener>())
            {
                transform.GetComponent<UISprite>().height = 790;
            }
        }
        if (Screen.width == 540 || Screen.width == 720 || Screen.width == 1080 || Screen.width == 1440 || Screen.width == 1532)
        {
            transform.localPosition = new Vector3(X_720, Y_720, 0);
            if (ContentPopup)
            {
                ContentPopup.localPosition = new Vector3(0, -450, 1);
                ContentPopup.localScale = new Vector3(567f, 119f , 1);
            }
            if (CloseButton)
            {
                CloseButton.localPosition = new Vector3(261.0f, -404, 0);
                CloseButton.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            if (transform.GetComponent<UIEventListener>())
            {
                transform.GetComponent<UISprite>().height = 790;
            }
        }
        if (Screen.width == 800 || Screen.width == 1200 || Screen.width == 1600 || Screen.width == 1280 || Screen.width == 1920)
        {
            transform.localPosition = new Vector3(X_1200, Y_1200, 0);
            // Unlike the other branches, this one leaves the popup's local position as it was and
            // changes only its scale.
            if (ContentPopup)
            {
                ContentPopup.localScale = new Vector3(542.7f, 112.2f, 1);
            }
            if (CloseButton)
            {
                CloseButton.localPosition = new Vector3(310.0f, -377, 0);
                CloseButton.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            }
            if (transform.GetComponent<UIEventListener>())
            {
                transform.GetComponent<UISprite>().height = 883;
            }
        }
    }
}
