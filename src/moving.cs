/*
 * While Move is set, each frame slides toward Target at 20.3 units per second without overshooting
 * it.
 */
using UnityEngine;

public class moving : MonoBehaviour {
	public  bool Move;
	public GameObject Target;

	void Start () {
		
	}

	void Update () {
		if (Move)
		{
		transform.position = Vector3.MoveTowards(transform.position, Target.transform.position ,  20.3f  *Time.smoothDeltaTime );
		}
	
	}
}
