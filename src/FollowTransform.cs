using UnityEngine;
using System;

[System.Serializable]
public class FollowTransform : MonoBehaviour {

	public Transform targetTransform;
	public bool faceForward;
	private Transform thisTransform;

	// Use this for initialization
	public virtual void Start () {
		// The transform is cached once, so Update avoids the lookup every frame.
		this.thisTransform = this.transform;

	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Position is copied every frame. Rotation follows only through forward, and only when
		// faceForward is set.
		this.thisTransform.position = this.targetTransform.position;
		if(this.faceForward) this.thisTransform.forward = this.targetTransform.forward;
	}

}
