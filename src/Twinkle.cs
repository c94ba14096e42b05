/*
 * Pulses _RimPower from 0 to 4 and back every 1.33 seconds.
 */
using UnityEngine;

public class Twinkle : MonoBehaviour {

	void Update () {
		float factor = Mathf.PingPong(Time.time * 6.0f, 4.0f);
		transform.renderer.material.SetFloat("_RimPower", factor);
	}
}
