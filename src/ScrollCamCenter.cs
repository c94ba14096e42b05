/*
 * Holds a forward raycast check from this object that compares its local x with that of the hit
 * collider's grandparent.
 */
using UnityEngine;

public class ScrollCamCenter : MonoBehaviour
{

    Bounds bound;
	
	// Update is called once per frame
	void Update ()
	{
	}

    void CheckItem()
    {
        // Any active touch skips the check.
        if (Input.touchCount > 0)
        {
            return;
        }

        RaycastHit hit;
        // The hit needs a grandparent, since that object's x is compared.
        if (Physics.Raycast(transform.position, Vector3.forward, out hit) && hit.transform.parent && hit.transform.parent.parent)
        {
            // Within half a unit counts as aligned.
            if (Mathf.Abs(hit.transform.parent.parent.localPosition.x - transform.localPosition.x) < 0.5f)
            {
            }
        }
    }
}
