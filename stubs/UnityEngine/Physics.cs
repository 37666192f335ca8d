// A stand-in for the Unity engine (not Unity itself): plain physics. Nothing falls and no force
// moves anything; colliders are boxes of their size times the object's scale, without rotation.
// Overlaps are found and reported as Unity reports contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		static List<Collider> live => GameObject.all.Where (g => g.activeInHierarchy)
			.SelectMany (g => g.components.OfType<Collider> ()).Where (c => c.enabled && !c.destroyed).ToList ();

		static (Vector3 center, Vector3 half) Box (Collider c)
		{
			Vector3 size = c is BoxCollider box ? box.size : Vector3.one;
			Vector3 s = Vector3.Scale (size, c.transform.lossyScale);
			return (c.transform.position, new Vector3 (Math.Abs (s.x), Math.Abs (s.y), Math.Abs (s.z)) / 2f);
		}

		internal static float Gap (float p, float center, float half) => Math.Max (Math.Abs (p - center) - half, 0f);

		// The colliders on the mask's layers that the sphere touches.
		public static Collider[] OverlapSphere (Vector3 position, float radius, int layerMask)
		{
			return live.Where (c => (layerMask & (1 << c.gameObject.layer)) != 0).Where (c => {
				var (center, half) = Box (c);
				float dx = Gap (position.x, center.x, half.x), dy = Gap (position.y, center.y, half.y), dz = Gap (position.z, center.z, half.z);
				return dx * dx + dy * dy + dz * dz <= radius * radius;
			}).ToArray ();
		}

		static bool Overlap (Collider a, Collider b)
		{
			var (ca, ha) = Box (a);
			var (cb, hb) = Box (b);
			return Math.Abs (ca.x - cb.x) <= ha.x + hb.x && Math.Abs (ca.y - cb.y) <= ha.y + hb.y && Math.Abs (ca.z - cb.z) <= ha.z + hb.z;
		}

		// Each pair of overlapping colliders of different objects gets Enter, Stay and Exit: the
		// trigger messages when either is a trigger, the collision messages otherwise.
		internal static void Contacts ()
		{
			List<Collider> colliders = live;
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && Overlap (a, b)) {
						now.Add ((a, b));
						Send (a, b, touching.Contains ((a, b)) ? "Stay" : "Enter");
					}
				}
			}
			foreach (var (a, b) in touching) {
				if (!now.Contains ((a, b)) && a && b) {
					Send (a, b, "Exit");
				}
			}
			touching = now;
		}

		static void Send (Collider a, Collider b, string phase)
		{
			if (a.isTrigger || b.isTrigger) {
				a.gameObject.SendMessage ("OnTrigger" + phase, b);
				b.gameObject.SendMessage ("OnTrigger" + phase, a);
			} else {
				a.gameObject.SendMessage ("OnCollision" + phase, new Collision (b.gameObject));
				b.gameObject.SendMessage ("OnCollision" + phase, new Collision (a.gameObject));
			}
		}
	}

	public static class Physics2D
	{
		// The first collider on the mask's layers that the circle touches, or null.
		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask)
		{
			return GameObject.all.Where (g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
				.SelectMany (g => g.components.OfType<Collider2D> ()).Where (c => c.enabled && !c.destroyed)
				.FirstOrDefault (c => {
					Vector3 p = c.transform.position, s = c.transform.lossyScale;
					float dx = Physics.Gap (point.x, p.x, Math.Abs (c.size.x * s.x) / 2f), dy = Physics.Gap (point.y, p.y, Math.Abs (c.size.y * s.y) / 2f);
					return dx * dx + dy * dy <= radius * radius;
				});
		}
	}
}
