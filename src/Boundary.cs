/*
 * Holds serializable min and max 2D corners, both starting at zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Boundary
{
	public Vector2 min;
	public Vector2 max;
	
	public Boundary(){
		this.min = Vector2.zero;
		this.max = Vector2.zero;
	}
}
