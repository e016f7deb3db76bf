// Stand-ins for UnityEngine's Vector3, Vector2, Quaternion, Color, Mathf, Ray, RaycastHit and
// Physics, plainly.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1E-05f ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>Holds only the angles a look rotation gives: pitch and yaw, in degrees from 0 to 360.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion LookRotation(Vector3 forward)
		{
			double yaw = Math.Atan2(forward.x, forward.z) * 180.0 / Math.PI;
			double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) * 180.0 / Math.PI;
			Quaternion q = new Quaternion();
			q.eulerAngles = new Vector3((float)((pitch + 360.0) % 360.0), (float)((yaw + 360.0) % 360.0), 0f);
			return q;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>The rays here come from the top-down camera and go straight down: the hit is the
		/// active collider, on a layer in the mask, whose top the ray meets first.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject go in GameObject.scene)
			{
				Collider collider = go.GetComponent<Collider>();
				if (collider == null || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				// Only the position and collider size are used, unlike Unity, which also applies
				// the object's rotation and scale to a collider's bounds.
				Vector3 center = go.transform.position;
				Vector3 half = collider.size / 2f;
				float top = center.y + half.y;
				float distance = ray.origin.y - top;
				if (Math.Abs(ray.origin.x - center.x) > half.x || Math.Abs(ray.origin.z - center.z) > half.z) continue;
				if (distance < 0f || distance > nearest || (hitInfo.collider != null && distance == nearest)) continue;
				nearest = distance;
				hitInfo.collider = collider;
				hitInfo.point = new Vector3(ray.origin.x, top, ray.origin.z);
			}
			return hitInfo.collider != null;
		}
	}
}
