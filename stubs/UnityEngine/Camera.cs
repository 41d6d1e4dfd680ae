// Stand-in for the engine's Camera: a perspective camera (vertical field of view 60) at its
// transform, whose screen and world conversions agree with each other. Nothing is rendered.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public int cullingMask = -1;

		// The first active camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in FrameRunner.scene)
					if (go.tag == "MainCamera" && go.active && go.camera != null)
						return go.camera;
				return null;
			}
		}

		float TanY { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

		float TanX { get { return TanY * Screen.width / Screen.height; } }

		// z of a screen point is its distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(Screen.width / 2f * (1f + l.x / (l.z * TanX)), Screen.height / 2f * (1f + l.y / (l.z * TanY)), l.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return transform.position + transform.rotation * Local(p) * p.z;
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(transform.position, transform.rotation * Local(p));
		}

		Vector3 Local(Vector3 p)
		{
			return new Vector3((p.x * 2f / Screen.width - 1f) * TanX, (p.y * 2f / Screen.height - 1f) * TanY, 1f);
		}
	}
}
