// Stand-in for UnityEngine's physics: box colliders (axis-aligned, centre turned with the object), a
// CharacterController whose fall stops on the collider below, Rigidbody.velocity, raycasts and layers.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 Size { get { return Vector3.one; } }
		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal Vector3 Min { get { return transform.position + transform.rotation * Center - Vector3.Scale(Size, transform.localScale) / 2; } }
		internal Vector3 Max { get { return Min + Vector3.Scale(Size, transform.localScale); } }
		internal bool Overlaps(Collider o)
		{
			Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}
		internal Component Body()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Component b = (Component)t.gameObject.GetComponent<Rigidbody>() ?? t.gameObject.GetComponent<CharacterController>();
				if (b != null) return b;
			}
			return null;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Size { get { return size; } }
		internal override Vector3 Center { get { return center; } }
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float height = 2f, radius = 0.5f;
		public bool isGrounded { get; private set; }
		internal override Vector3 Size { get { return new Vector3(radius * 2, height, radius * 2); } }
		internal override Vector3 Center { get { return center; } }

		/// <summary>
		/// Only downward or level motion is checked, and only to land on the top of a collider
		/// below; unlike Unity's CharacterController, walls and ceilings neither block nor slide
		/// the motion, and there is no step offset or slope limit.
		/// </summary>
		public void Move(Vector3 motion)
		{
			float bottom = Min.y;
			transform.position += motion;
			isGrounded = false;
			if (motion.y > 0) return;
			foreach (var c in Engine.Active().SelectMany(g => g.GetComponents<Collider>()))
			{
				if (c == this || c.isTrigger || !c.enabled || c.Body() == this) continue;
				Vector3 mn = Min, mx = Max, cmn = c.Min, cmx = c.Max;
				if (mn.x > cmx.x || cmn.x > mx.x || mn.z > cmx.z || cmn.z > mx.z) continue;
				if (cmx.y <= bottom + 1e-4f && cmx.y >= mn.y - 1e-4f)
				{
					transform.position += new Vector3(0, cmx.y - mn.y, 0);
					isGrounded = true;
				}
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>
		/// Takes no layer mask, so every enabled solid collider can be hit, including those on the
		/// Ignore Raycast layer that Unity's default mask skips.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			return Raycast(new Ray(origin, direction), out hit, maxDistance);
		}
		// Solid colliders only; a collider the ray starts inside is not hit, as in Unity.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (var c in Engine.Active().SelectMany(g => g.GetComponents<Collider>()))
			{
				if (!c.enabled || c.isTrigger) continue;
				float t = Enter(ray, c.Min, c.Max);
				if (t > 0 && t <= maxDistance && t < hit.distance) hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
			}
			return hit.collider != null;
		}
		static float Enter(Ray r, Vector3 min, Vector3 max)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near > 0 ? near : -1;
		}
	}

	public static class LayerMask
	{
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static int NameToLayer(string layerName) { return Array.IndexOf(builtIn, layerName); }
	}
}
