/*
 * A numbered spot button. On click it writes point names into TouchControl, requests a zoom,
 * appends to the history and switches its background sprite to the on state. Disabling it switches
 * the sprite back to off.
 */
using UnityEngine;

public class SpotNoClick : MonoBehaviour {


    private UILabel ul;
    /// <summary>
    /// Static, so the number from the most recently clicked instance is shared by all instances.
    /// </summary>
    public static int spot_no;
    public int _AcuNo;
    private bool HyulCheck;
    public string SelectedSpot;


    void OnDisable()
    {
        UISprite bg = transform.FindChild("Background").GetComponent<UISprite>();
        // The sprite name needs at least two underscore-separated parts. The first two are kept
        // and the rest is replaced, so btn_3_on_X becomes btn_3_off_ plus the current language
        // option.
        string[] UiList = bg.spriteName.Split('_');
        bg.spriteName = UiList[0] + "_" + UiList[1] + "_off_" + MenuBtnControl.LanguageOption;
    }

    void OnClick()
    {
        spot_no = _AcuNo;
        {
            // GV and CV use one name for both fields. Any other spot gets R_ and L_ names, for
            // example LI with _AcuNo 4 gives R_LI_4 and L_LI_4.
            if (SelectedSpot == "GV" || SelectedSpot == "CV")
            {
                TouchControl.Acupuncture = SelectedSpot + "_" + spot_no.ToString();
                TouchControl.Acupuncture2 = TouchControl.Acupuncture;
            }
            else
            {
                TouchControl.Acupuncture = "R_" + SelectedSpot + "_" + spot_no.ToString();
                TouchControl.Acupuncture2 = "L_" + SelectedSpot + "_" + spot_no.ToString();
            }
            TouchControl.zoom_in = true;
            // Only the first name is recorded, and historyNo is set to the new count.
            TouchControl.History.Add(TouchControl.Acupuncture);
            TouchControl.historyNo = TouchControl.History.Count;

            UISprite bg = transform.FindChild("Background").GetComponent<UISprite>();
            string[] UiList = bg.spriteName.Split('_');
            bg.spriteName = UiList[0] + "_" + UiList[1] + "_on_" + MenuBtnControl.LanguageOption;
        }
    }
}
