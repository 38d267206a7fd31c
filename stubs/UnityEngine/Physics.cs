// Stand-ins for Unity's Collider, BoxCollider, SphereCollider, CapsuleCollider, LayerMask, RaycastHit and Physics:
// rays and sphere sweeps against the scene's colliders, and OnTriggerEnter/OnTriggerExit checked once a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>Abstract here (not in Unity) so that RequireComponent(typeof(Collider)) adds no shapeless collider.</summary>
	public abstract class Collider : Component
	{
		private bool mEnabled = true;
		private bool mIsTrigger;

		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }

		public bool isTrigger { get { return mIsTrigger; } set { mIsTrigger = value; } }

		/// <summary>The world-space box around the shape, as in Unity.</summary>
		public Bounds bounds { get { return WorldBounds(); } }

		internal abstract Bounds WorldBounds();

		internal bool InScene { get { return mEnabled && !mDestroyed && gameObject.mInScene && gameObject.activeInHierarchy; } }

		/// <summary>Where a sphere of that radius (0 for a ray) moving from origin along direction first
		/// touches the shape; a shape that already holds the origin is not hit, as in Unity.</summary>
		internal virtual bool Cast(Vector3 origin, Vector3 direction, float radius, out float distance)
		{
			Bounds b = WorldBounds();
			Vector3 pad = new Vector3(radius, radius, radius);
			return Physics.RayBox(origin, direction, b.min - pad, b.max + pad, out distance);
		}

		internal virtual Vector3 ClosestPoint(Vector3 point)
		{
			Vector3 lo = bounds.min, hi = bounds.max;
			return new Vector3(Mathf.Clamp(point.x, lo.x, hi.x), Mathf.Clamp(point.y, lo.y, hi.y), Mathf.Clamp(point.z, lo.z, hi.z));
		}

		/// <summary>The extents of a local box of half-size e once rotated: the box around it.</summary>
		internal static Vector3 RotatedExtents(Quaternion rotation, Vector3 e)
		{
			Vector3 ax = rotation * new Vector3(e.x, 0, 0), ay = rotation * new Vector3(0, e.y, 0), az = rotation * new Vector3(0, 0, e.z);
			return new Vector3(Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x),
				Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y),
				Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
		}
	}

	public sealed class BoxCollider : Collider
	{
		private Vector3 mCenter;
		private Vector3 mSize = Vector3.one;

		public Vector3 center { get { return mCenter; } set { mCenter = value; } }

		public Vector3 size { get { return mSize; } set { mSize = value; } }

		internal override Bounds WorldBounds()
		{
			Vector3 half = Vector3.Scale(transform.lossyScale, mSize) * 0.5f;
			return new Bounds(transform.TransformPoint(mCenter), RotatedExtents(transform.rotation, half) * 2f);
		}
	}

	public sealed class SphereCollider : Collider
	{
		private Vector3 mCenter;
		private float mRadius = 0.5f;

		public Vector3 center { get { return mCenter; } set { mCenter = value; } }

		public float radius { get { return mRadius; } set { mRadius = value; } }

		/// <summary>Scaled by the largest axis of the object's scale, as in Unity.</summary>
		private float WorldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return mRadius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}

		internal override Bounds WorldBounds()
		{
			float d = WorldRadius * 2f;
			return new Bounds(transform.TransformPoint(mCenter), new Vector3(d, d, d));
		}

		internal override bool Cast(Vector3 origin, Vector3 direction, float radius, out float distance)
		{
			return Physics.RaySphere(origin, direction, transform.TransformPoint(mCenter), WorldRadius + radius, out distance);
		}

		internal override Vector3 ClosestPoint(Vector3 point)
		{
			Vector3 c = transform.TransformPoint(mCenter);
			Vector3 toPoint = point - c;
			return toPoint.sqrMagnitude <= WorldRadius * WorldRadius ? point : c + toPoint.normalized * WorldRadius;
		}
	}

	public sealed class CapsuleCollider : Collider
	{
		private Vector3 mCenter;
		private float mRadius = 0.5f;
		private float mHeight = 2f;
		private int mDirection = 1;

		public Vector3 center { get { return mCenter; } set { mCenter = value; } }

		public float radius { get { return mRadius; } set { mRadius = value; } }

		public float height { get { return mHeight; } set { mHeight = value; } }

		/// <summary>The axis of the height: 0 X, 1 Y, 2 Z.</summary>
		public int direction { get { return mDirection; } set { mDirection = value; } }

		internal override Bounds WorldBounds()
		{
			Vector3 s = transform.lossyScale;
			float[] scale = { Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z) };
			float axisScale = scale[mDirection];
			float otherScale = Mathf.Max(scale[(mDirection + 1) % 3], scale[(mDirection + 2) % 3]);
			float r = mRadius * otherScale;
			float half = Mathf.Max(mHeight * axisScale * 0.5f, r);
			Vector3 axis = mDirection == 0 ? Vector3.right : mDirection == 1 ? Vector3.up : Vector3.forward;
			Vector3 segment = RotatedExtents(transform.rotation, axis * (half - r));
			return new Bounds(transform.TransformPoint(mCenter), (segment + new Vector3(r, r, r)) * 2f);
		}
	}

	public struct LayerMask
	{
		/// <summary>Unity's builtin layers, then the game's own from 8 on.</summary>
		private static readonly string[] sNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "",
			"Ground", "Spawnable" };

		/// <summary>-1 for a name no layer has.</summary>
		public static int NameToLayer(string layerName)
		{
			return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(sNames, layerName);
		}
	}

	public struct RaycastHit
	{
		private Vector3 mPoint;
		private float mDistance;
		private Collider mCollider;

		internal RaycastHit(Collider collider, Vector3 point, float distance)
		{
			mCollider = collider;
			mPoint = point;
			mDistance = distance;
		}

		public Vector3 point { get { return mPoint; } }

		public float distance { get { return mDistance; } }

		public Collider collider { get { return mCollider; } }

		public Transform transform { get { return mCollider == null ? null : mCollider.transform; } }
	}

	public class Physics
	{
		/// <summary>Every layer but Ignore Raycast.</summary>
		internal const int DefaultRaycastLayers = ~(1 << 2);

		private static readonly List<Pair> sOverlaps = new List<Pair>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
		}

		/// <summary>The nearest hit; triggers are hit too, as in Unity 4.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			bool found = false;
			foreach (Collider c in SceneColliders())
			{
				float d;
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || !c.Cast(ray.origin, ray.direction, 0, out d) || d > distance)
					continue;
				if (!found || d < hitInfo.distance)
					hitInfo = new RaycastHit(c, ray.GetPoint(d), d);
				found = true;
			}
			return found;
		}

		/// <summary>Every collider the swept sphere touches, in scene order; the point is where it touches.</summary>
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance, int layerMask)
		{
			Vector3 dir = direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in SceneColliders())
			{
				float d;
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || !c.Cast(origin, dir, radius, out d) || d > distance)
					continue;
				hits.Add(new RaycastHit(c, c.ClosestPoint(origin + dir * d), d));
			}
			return hits.ToArray();
		}

		/// <summary>Enabled colliders on active objects of the scene, in scene order.</summary>
		private static List<Collider> SceneColliders()
		{
			return PlayerLoop.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Collider>())
				.Where(c => c.enabled).ToList();
		}

		internal static bool RayBox(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max, out float distance)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			if (near > far || near < 0)
				return false;
			distance = near;
			return true;
		}

		internal static bool RaySphere(Vector3 origin, Vector3 direction, Vector3 center, float radius, out float distance)
		{
			Vector3 oc = origin - center;
			float b = Vector3.Dot(oc, direction);
			float c = oc.sqrMagnitude - radius * radius;
			float disc = b * b - c;
			distance = 0;
			if (c <= 0 || disc < 0)
				return false;
			distance = -b - Mathf.Sqrt(disc);
			return distance >= 0;
		}

		/// <summary>Once a frame: OnTriggerEnter to both sides of each pair that starts overlapping (one of them a
		/// trigger), OnTriggerExit when it stops or one side is disabled, deactivated or destroyed.
		/// Unity also wants a Rigidbody on one side; the game has none, so it is not asked for.</summary>
		internal static void CheckTriggers()
		{
			List<Collider> colliders = PlayerLoop.Objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.GetComponents<Collider>()).Where(c => c.InScene).ToList();
			List<Bounds> bounds = colliders.Select(c => c.bounds).ToList();
			List<Pair> now = new List<Pair>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].gameObject != colliders[j].gameObject
						&& Intersects(bounds[i], bounds[j]))
						now.Add(new Pair(colliders[i], colliders[j]));
			HashSet<Pair> nowSet = new HashSet<Pair>(now), before = new HashSet<Pair>(sOverlaps);
			List<Pair> ended = sOverlaps.Where(p => !nowSet.Contains(p)).ToList();
			List<Pair> started = now.Where(p => !before.Contains(p)).ToList();
			sOverlaps.Clear();
			sOverlaps.AddRange(now);
			foreach (Pair p in ended)
			{
				Send(p.A, p.B, "OnTriggerExit");
				Send(p.B, p.A, "OnTriggerExit");
			}
			foreach (Pair p in started)
			{
				Send(p.A, p.B, "OnTriggerEnter");
				Send(p.B, p.A, "OnTriggerEnter");
			}
		}

		internal static void ClearTriggers() { sOverlaps.Clear(); }

		private static bool Intersects(Bounds a, Bounds b)
		{
			Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
			return aMin.x <= bMax.x && aMax.x >= bMin.x && aMin.y <= bMax.y && aMax.y >= bMin.y && aMin.z <= bMax.z && aMax.z >= bMin.z;
		}

		/// <summary>To every behaviour of the receiving object, disabled ones too, as in Unity; not to an object
		/// that has left the scene.</summary>
		private static void Send(Collider to, Collider other, string message)
		{
			GameObject go = to.gameObject;
			if (go.mDestroyed || !go.activeInHierarchy)
				return;
			foreach (Component c in go.mComponents.ToArray())
			{
				if (!(c is MonoBehaviour) || c.mDestroyed)
					continue;
				MethodInfo m = Messages.Find(c.GetType(), message, other);
				if (m != null)
					Messages.Call(c, m, m.GetParameters().Length == 0 ? null : new object[] { other });
			}
		}

		/// <summary>Two colliders in either order, compared by reference (a destroyed one still counts).</summary>
		private struct Pair : IEquatable<Pair>
		{
			public readonly Collider A;
			public readonly Collider B;

			public Pair(Collider a, Collider b)
			{
				A = a;
				B = b;
			}

			public bool Equals(Pair o)
			{
				return (ReferenceEquals(A, o.A) && ReferenceEquals(B, o.B)) || (ReferenceEquals(A, o.B) && ReferenceEquals(B, o.A));
			}

			public override bool Equals(object obj) { return obj is Pair && Equals((Pair)obj); }

			public override int GetHashCode() { return RuntimeHelpers.GetHashCode(A) ^ RuntimeHelpers.GetHashCode(B); }
		}
	}
}
