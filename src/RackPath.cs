/*
 * Each frame, starts a five-second eased move along Path1_sute once the shared
 * ViewRack.rackPathCheck flag is set, then clears the flag.
 */
using UnityEngine;

public class RackPath : MonoBehaviour {

    // Update is called once per frame
    void Update ()
    {
        Move();
    }

    void Move()
    {
        if (ViewRack.rackPathCheck == false) return;
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("Path1_sute"), "time", 5, "easetype", iTween.EaseType.easeInOutSine));
        // Clearing the flag keeps later frames from restarting the tween.
        ViewRack.rackPathCheck = false;
    }
}
