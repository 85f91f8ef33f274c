// Stand-in for the Unity engine's physics, kept plain: colliders are world boxes; each frame a trigger collider
// that overlaps a collider with a Rigidbody in its parents sends OnTriggerEnter/OnTriggerExit to both sides;
// Raycast tests the boxes with a layer mask; a Rigidbody with a velocity moves by it (and by gravity if it uses it).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] bool m_IsTrigger;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}

		/// <summary>The box in local space, before the transform.</summary>
		internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }

		/// <summary>The world box that holds the local box after the transform.</summary>
		public Bounds bounds
		{
			get
			{
				Bounds local = LocalBox;
				Transform t = transform;
				Vector3 c = t.TransformPoint(local.center);
				Bounds b = new Bounds(c, Vector3.zero);
				Vector3 e = local.extents;
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
					b.Encapsulate(t.TransformPoint(corner));
				}
				return b;
			}
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Physics.RayBox(this, ray, maxDistance, out hitInfo);
		}
	}

	public class BoxCollider : Collider
	{
		[SerializeField] Vector3 m_Center;
		[SerializeField] Vector3 m_Size = Vector3.one;
		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }
		internal override Bounds LocalBox { get { return new Bounds(m_Center, m_Size); } }
	}

	public class SphereCollider : Collider
	{
		[SerializeField] Vector3 m_Center;
		[SerializeField] float m_Radius = 0.5f;
		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public float radius { get { return m_Radius; } set { m_Radius = value; } }
		/// <summary>
		/// A sphere is tested as the box around it, and so is the capsule below. Points near the
		/// box's corners therefore count as inside here, unlike Unity, which tests the true shape.
		/// </summary>
		internal override Bounds LocalBox { get { return new Bounds(m_Center, Vector3.one * (2f * m_Radius)); } }
	}

	public class CapsuleCollider : Collider
	{
		[SerializeField] Vector3 m_Center;
		[SerializeField] float m_Radius = 0.5f;
		[SerializeField] float m_Height = 2f;
		[SerializeField] int m_Direction = 1;
		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public float radius { get { return m_Radius; } set { m_Radius = value; } }
		public float height { get { return m_Height; } set { m_Height = value; } }
		public int direction { get { return m_Direction; } set { m_Direction = value; } }
		internal override Bounds LocalBox
		{
			get
			{
				Vector3 size = Vector3.one * (2f * m_Radius);
				size[m_Direction] = Math.Max(m_Height, 2f * m_Radius);
				return new Bounds(m_Center, size);
			}
		}
	}

	public enum ForceMode { Force, Impulse, VelocityChange, Acceleration }

	public class Rigidbody : Component
	{
		[SerializeField] bool m_UseGravity = true;
		[SerializeField] bool m_IsKinematic;
		[SerializeField] float m_Mass = 1f;
		public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
		public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
		public Vector3 velocity { get; set; }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Impulse) velocity += force / m_Mass;
			else if (mode == ForceMode.VelocityChange) velocity += force;
			else velocity += force / (mode == ForceMode.Acceleration ? 1f : m_Mass) * Time.deltaTime;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }

		/// <summary>The layers the game names, in its project's order.</summary>
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "2D UI" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static readonly bool[,] ignored = new bool[32, 32];
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			ignored[layer1, layer2] = ignore;
			ignored[layer2, layer1] = ignore;
		}

		internal static void Reset()
		{
			Array.Clear(ignored, 0, ignored.Length);
			touching.Clear();
			gravity = new Vector3(0f, -9.81f, 0f);
		}

		static List<Collider> Live()
		{
			var list = new List<Collider>();
			foreach (GameObject go in Engine.AllSceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					var col = c as Collider;
					if (col != null && col.enabled && !col.destroyed) list.Add(col);
				}
			}
			return list;
		}

		/// <summary>Moves bodies by their velocity, then sends the trigger messages of what began or stopped overlapping.</summary>
		internal static void Step()
		{
			foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody)))
			{
				if (body.isKinematic) continue;
				// Gravity is added only to a body that already has a velocity, so a body at rest
				// never starts to fall here. In Unity a non-kinematic body with useGravity falls
				// from rest.
				if (body.useGravity && body.velocity != Vector3.zero) body.velocity += gravity * Time.deltaTime;
				if (body.velocity != Vector3.zero) body.transform.position += body.velocity * Time.deltaTime;
			}
			List<Collider> all = Live();
			var boxes = new Dictionary<Collider, Bounds>();
			var bodies = new Dictionary<Collider, Rigidbody>();
			foreach (Collider c in all)
			{
				boxes[c] = c.bounds;
				bodies[c] = c.attachedRigidbody;
			}
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in all)
			{
				foreach (Collider b in all)
				{
					// Pairs where neither collider is a trigger are skipped, so solid colliders
					// never block each other and no OnCollisionEnter or OnCollisionExit is ever
					// sent here. Unity resolves those contacts and sends these messages.
					if (a == b || (!a.isTrigger && !b.isTrigger)) continue;
					Rigidbody ra = bodies[a], rb = bodies[b];
					if (ra == null && rb == null) continue;
					if (ra != null && ra == rb) continue;
					// each pair once: the one with the lower id first
					if (a.GetInstanceID() > b.GetInstanceID()) continue;
					if (ignored[a.gameObject.layer, b.gameObject.layer]) continue;
					if (boxes[a].Intersects(boxes[b])) now.Add((a, b));
				}
			}
			// Only enter and exit messages are sent here. Unity also sends OnTriggerStay on every
			// physics step while a pair keeps overlapping.
			foreach (var pair in now)
				if (!touching.Contains(pair)) Notify(pair, "OnTriggerEnter");
			foreach (var pair in touching)
				if (!now.Contains(pair)) Notify(pair, "OnTriggerExit");
			touching.Clear();
			foreach (var pair in now) touching.Add(pair);
		}

		static void Notify((Collider, Collider) pair, string message)
		{
			Collider a = pair.Item1, b = pair.Item2;
			if (message == "OnTriggerEnter" && (!a.enabled || !b.enabled || a.destroyed || b.destroyed)) return;
			if (!a.destroyed && !b.destroyed) SendTrigger(a, b, message);
			if (!a.destroyed && !b.destroyed) SendTrigger(b, a, message);
		}

		/// <summary>The message goes to the collider's object and, when they differ, to its body's object.</summary>
		static void SendTrigger(Collider self, Collider other, string message)
		{
			if (!self.gameObject.activeInHierarchy) return;
			Engine.SendToObject(self.gameObject, message, other);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject && body.gameObject.activeInHierarchy)
				Engine.SendToObject(body.gameObject, message, other);
		}

		/// <summary>An object that leaves the scene stops touching without an exit message.</summary>
		internal static void Forget(GameObject go)
		{
			touching.RemoveWhere(p => p.Item1.transform.IsChildOf(go.transform) || p.Item2.transform.IsChildOf(go.transform));
		}

		/// <summary>
		/// The overloads without a mask pass -1, which includes the Ignore Raycast layer. Unity's
		/// default mask, Physics.DefaultRaycastLayers, leaves that layer out.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, float.PositiveInfinity, -1);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, -1);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(origin, direction, out hitInfo, maxDistance, -1);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			hitInfo = new RaycastHit();
			bool any = false;
			foreach (Collider c in Live())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				RaycastHit hit;
				if (RayBox(c, ray, maxDistance, out hit) && (!any || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					any = true;
				}
			}
			return any;
		}

		internal static bool RayBox(Collider c, Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Bounds b = c.bounds;
			Vector3 lo = b.min, hi = b.max, o = ray.origin, d = ray.direction;
			float tmin = 0f, tmax = maxDistance;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tmin) { tmin = t1; axis = i; }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			if (axis < 0) return false; // a ray that starts inside a collider does not hit it
			Vector3 normal = Vector3.zero;
			normal[axis] = d[axis] > 0 ? -1f : 1f;
			hit = new RaycastHit { point = ray.GetPoint(tmin), normal = normal, distance = tmin, collider = c };
			return true;
		}
	}
}
