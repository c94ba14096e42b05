/*
 * Moves this object along a chain of waypoint transforms with iTween, looping without end. Each
 * move's oncomplete calls tween again, which advances currentWaypoint, so the path is walked one
 * leg at a time.
 */
using UnityEngine;

public class TweenPath : MonoBehaviour {
	
	public Transform TrailLine;
	public Transform[] path;
	public int currentWaypoint;			//Target
	public float speed ;
	private float delaytime = 0.2f;
	public bool TweenOn;

	public void Start () {
		if(TrailLine) {
			path = new Transform[TrailLine.childCount];
			// Children are looked up by the names "0", "1", and so on, so path order follows those
			// names and not the hierarchy order.
			for (int a=0; a < TrailLine.childCount; a++)
				path[a] = TrailLine.FindChild(a.ToString());
		}
		this.transform.position = path[0].transform.position;
		this.transform.eulerAngles = new Vector3(0, 0, 0);
		
		currentWaypoint = 0;
	}

	public void tween () {
		// Past the last waypoint, the trail is hidden and the cycle restarts at 0, so the jump
		// back is not drawn.
		if (currentWaypoint > path.Length-1)
		{
			this.GetComponent<TrailRenderer>().enabled = false;
			currentWaypoint = 0;
		}
		
		if(currentWaypoint == 0) {
			iTween.MoveTo(gameObject,iTween.Hash("position",path[currentWaypoint],"axis","xyz","time",this.speed ,"delay" ,this.delaytime ,"easetype", "linear", "oncomplete", "tween","looktime",0.4));
		}
		if(currentWaypoint > 0) {
			iTween.MoveTo(gameObject,iTween.Hash("position",path[currentWaypoint],"axis","xyz","time",this.speed ,"easetype", "linear", "oncomplete", "tween","looktime",0.4));
		}
		
		// The trail returns once the leg toward waypoint 2 starts.
		if(currentWaypoint == 2) {
			GetComponent<TrailRenderer>().enabled = true;
		}
		
		currentWaypoint++;
	}
}
