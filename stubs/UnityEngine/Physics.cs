// Stand-in for the Unity engine's physics on box colliders: trigger enter and exit messages,
// Raycast and Linecast, layer masks and ignored layer pairs. Boxes are tested by their bounds in
// world space. The host names the layers (LayerMask.names).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
				Vector3 p = transform.TransformPoint(corner);
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
		}
	}

	public class Rigidbody : Component { }
	public class Collision { }

	/// <summary>
	/// This stub's hit holds only the collider and the distance; Unity's RaycastHit also gives the
	/// point, the normal and more.
	/// </summary>
	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public struct LayerMask
	{
		int mask;
		public static string[] names = new string[32];
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int i) { LayerMask m; m.mask = i; return m; }
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		static HashSet<int> ignored = new HashSet<int>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			int key = Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2);
			if (ignore) ignored.Add(key); else ignored.Remove(key);
		}
		static bool Ignored(int layer1, int layer2) { return ignored.Contains(Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2)); }

		static List<BoxCollider> Boxes()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject go in Engine.objects)
				if (go.inScene && go.activeInHierarchy)
					foreach (BoxCollider b in go.GetComponents<BoxCollider>()) if (b.enabled) boxes.Add(b);
			return boxes;
		}

		// After each fixed step: OnTriggerEnter and OnTriggerExit go to both objects of a pair of
		// boxes that starts or stops overlapping, when one of them is a trigger.
		internal static void CheckTriggers()
		{
			List<BoxCollider> boxes = Boxes();
			Vector3[] min = new Vector3[boxes.Count], max = new Vector3[boxes.Count];
			for (int i = 0; i < boxes.Count; i++) boxes[i].Bounds(out min[i], out max[i]);
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					// No Rigidbody is looked for here; Unity sends trigger messages only when one
					// of the two objects has a Rigidbody.
					if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject || Ignored(a.gameObject.layer, b.gameObject.layer)) continue;
					// Overlap is judged on world-space bounding boxes, so rotated boxes can touch
					// here where Unity, which tests each box's own oriented shape, finds no
					// contact.
					if (min[i].x < max[j].x && min[j].x < max[i].x && min[i].y < max[j].y && min[j].y < max[i].y && min[i].z < max[j].z && min[j].z < max[i].z)
						now.Add((a, b));
				}
			foreach ((BoxCollider, BoxCollider) pair in now)
				if (!touching.Contains(pair)) Send(pair, "OnTriggerEnter");
			foreach ((BoxCollider, BoxCollider) pair in touching)
				if (!now.Contains(pair) && pair.Item1 && pair.Item2 && boxes.Contains(pair.Item1) && boxes.Contains(pair.Item2)) Send(pair, "OnTriggerExit");
			touching = now;
		}
		static void Send((BoxCollider, BoxCollider) pair, string message)
		{
			pair.Item1.gameObject.SendMessage(message, pair.Item2);
			pair.Item2.gameObject.SendMessage(message, pair.Item1);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers);
		}
		// The nearest box on the ray that does not hold its start.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (BoxCollider box in Boxes())
			{
				if ((layerMask & 1 << box.gameObject.layer) == 0) continue;
				Vector3 min, max;
				box.Bounds(out min, out max);
				float near = 0f, far = float.MaxValue;
				bool inside = true;
				for (int axis = 0; axis < 3; axis++)
				{
					float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
					float dir = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
					float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
					float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
					if (o < lo || o > hi) inside = false;
					if (Math.Abs(dir) < 1e-9f) { if (o < lo || o > hi) { far = -1; } continue; }
					float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (inside || far < near || near > best) continue;
				best = near;
				hitInfo.collider = box;
				hitInfo.distance = near;
			}
			return hitInfo.collider != null;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{
			return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);
		}
	}
}
