/*
 * Toggles an effect button by reading the third underscore-separated part of its Background sprite
 * name, shaped as part_part_state_language. Turning it on writes a camera offset and angles into
 * TouchControl's static fields and starts each TweenPath target; turning it off stops them. Each
 * click first stops iTween on every TrailRenderer under KyungRackEff, and disabling the button
 * resets its sprite to off.
 */
using UnityEngine;

public class KyungRackActive : MonoBehaviour {
	public GameObject[] tweentargets;
	public float PosX;
	public float PosY;
	public float PoxZ;
	public float RotX;
	public float RotY;
	void Start () {
	}

	void OnDisable(){
		UISprite bg = transform.FindChild ("Background").GetComponent<UISprite> ();
		string[] name = bg.spriteName.Split('_');

		bg.spriteName = name[0] + "_" + name[1] + "_off_"+MenuBtnControl.LanguageOption;
	}
	void OnClick(){
		GameObject _KyungRackEff = GameObject.Find ("KyungRackEff");
		
		TrailRenderer [] _TrailRenderer = _KyungRackEff.GetComponentsInChildren<TrailRenderer> ();
		
		foreach (TrailRenderer tr in _TrailRenderer) {
			iTween.Stop (tr.gameObject);
		}
		
		UISprite bg = transform.FindChild ("Background").GetComponent<UISprite> ();
		string[] name = bg.spriteName.Split('_');

		if (name [2] == "off") {
			// X and Z are negated; RotY goes to TouchControl.x and RotX to TouchControl.y.
			TouchControl.distance = new Vector3 (-PosX, PosY, -PoxZ);
			TouchControl.x = RotY;
			TouchControl.y = RotX;
			
			bg.spriteName = name [0] + "_" + name [1] + "_on_" + MenuBtnControl.LanguageOption;

			foreach(GameObject target in tweentargets){
				target.GetComponent<TweenPath>().Start();
				target.GetComponent<TweenPath>().tween();
				target.GetComponent<TweenPath>().TweenOn = true;
			}
		} else if(name [2] == "on") {
			bg.spriteName = name [0] + "_" + name [1] + "_off_" + MenuBtnControl.LanguageOption;
			
			foreach(GameObject target in tweentargets){
				iTween.Stop(target);
				target.GetComponent<TweenPath>().TweenOn = false;
			}
		}
	}
}
