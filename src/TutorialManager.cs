/*
 * Component with an empty Start and no other behaviour.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {

	void Start () {
	
	}

}
