/*
 * Holds a position and a rotation as six public float fields.
 */
using UnityEngine;

public class KyungHyulPoint : MonoBehaviour {
	public float posX;
	public float posY;
	public float posZ;
	public float rotationX;
	public float rotationY;
	public float rotationZ;
}
