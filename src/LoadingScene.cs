/*
 * Sets up startup objects by name: at Start a DefaultOrbit or Model object additively loads scene
 * index 1 or 2, and WidthLabel and HeightLabel display the screen size in pixels.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour {
	
	void Awake () {
		if (transform.name == "Background"){
			ResizeImage();
		} 
	}
	
	void ResizeImage(){
		if (Screen.width == 540 || Screen.width == 720 || Screen.width == 1080 || Screen.width == 1440 || Screen.width == 1532){
		} else if(Screen.width == 800 || Screen.width == 1200 || Screen.width == 1600) {
			
		} else if(Screen.width == 480 || Screen.width == 768 || Screen.width == 600 || Screen.width == 1280 || Screen.width == 1920) {

		}
	}
	
	void Start () {
		if(transform.name == "DefaultOrbit"){
			// Additive loading keeps the current scene's objects.
			Application.LoadLevelAdditive(1);
		}
		
		if(transform.name == "WidthLabel"){
			GetComponent<UILabel>().text = Screen.width.ToString();
		}
		
		if(transform.name == "HeightLabel"){
			GetComponent<UILabel>().text = Screen.height.ToString();
		}
		if(transform.name == "Model"){
			Application.LoadLevelAdditive(2);
		}
	}
}
