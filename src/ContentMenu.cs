/*
 * Receives click events and branches on this object's name.
 */
using UnityEngine;

public class ContentMenu : MonoBehaviour {
	
	void OnClick () {
		if(transform.name=="close" ){
		}
		
		if(transform.name == "her"){	
		}
	}
}
