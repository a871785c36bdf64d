/*
 * Each late update, moves its own object onto the last target set through ChangeTarget.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour{

	GameObject target;

	public void ChangeTarget(GameObject newTarget){
		target = newTarget;
	}

	void LateUpdate(){
		transform.position = target.transform.position;
	}
}
