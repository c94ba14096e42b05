// Stand-in for the FingerGestures touch library: the gestures that the scripts read. The start
// fills them in and sends them as OnTap, OnDrag, OnTwoFingerDrag and OnPinch.
using UnityEngine;

public class Gesture
{
	public Vector2 Position;
	public GameObject Selection;
}

public class TapGesture : Gesture { }

public class DragGesture : Gesture
{
	public Vector2 DeltaMove;
}

public class PinchGesture : Gesture
{
	public float Delta;
}
