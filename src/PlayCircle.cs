/*
 * Component with empty Start and Update; it holds no state or behavior.
 */
using UnityEngine;

public class PlayCircle : MonoBehaviour {

	void Start () {
		
	}
	

	void Update () {
		
	}
}
