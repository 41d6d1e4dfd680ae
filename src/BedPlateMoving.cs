/*
 * Moves this object back and forth on the z axis between its starting z and 10 units below it, 0.1
 * units per physics step, while not paused.
 */
using System;
using UnityEngine;
[Serializable]
public class BedPlateMoving : MonoBehaviour
{
	public GameObject g_global;

	public Global g_scr_global;

	public int counter;

	public Transform myTransform;

	public float offset;

	private Vector3 first_position;

	private bool paused;

	public BedPlateMoving()
	{
		offset = 1f;
	}

	public virtual void Awake() { }

	public virtual void Start()
	{
		if (g_global != null)
		{
			g_scr_global = (Global)g_global.GetComponent(typeof(Global));
		}
		myTransform = gameObject.transform;
		first_position = myTransform.position;
		counter = 1;
	}

	/// <summary>
	/// At z ≤ start−10 offset becomes −0.1 (moving +z); at z ≥ start it becomes 0.1 (moving −z), so
	/// one sweep takes 100 steps. The first step begins at the upper end, so the constructor's
	/// offset is replaced before use.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (!paused)
		{
			if (!(myTransform.position.z > first_position.z - 10f))
			{
				offset = -0.1f;
				counter = 1;
			}
			if (!(myTransform.position.z < first_position.z))
			{
				offset = 0.1f;
				counter = 1;
			}
			myTransform.position += Vector3.back * offset;
		}
	}

	public virtual void pause(bool p)
	{
		paused = p;
	}
}
