// Stand-in for the Unity engine: bodies, colliders and a plain physics step (boxes, no rotation, no pushing apart).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public bool isKinematic;
		public float mass = 1;
		public bool freezeRotation;

		// The transform's z angle
		public float rotation
		{
			get => transform.eulerAngles.z;
			set => transform.eulerAngles = new Vector3(0, 0, value);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
		public Vector2 offset;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class CapsuleCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(0.5f, 1);
		public CapsuleDirection2D direction;
	}

	public enum CapsuleDirection2D
	{
		Vertical,
		Horizontal
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public static class LayerMask
	{
		private static Dictionary<string, int> s_layers = new Dictionary<string, int>();

		// Each new name gets the next free layer from 8
		public static int NameToLayer(string layerName)
		{
			// Unity returns -1 for a name that is not a layer set up in the project, but this stub
			// gives every name a layer.
			if (!s_layers.TryGetValue(layerName, out int layer))
			{
				layer = s_layers[layerName] = 8 + s_layers.Count;
			}
			return layer;
		}

		public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, name) => mask | 1 << NameToLayer(name));
	}

	public static class Physics2D
	{
		private const float m_touching = 0.01f;
		internal static HashSet<(Component, Component)> s_ignored = new HashSet<(Component, Component)>();
		internal static HashSet<(Component, Component)> s_contacts = new HashSet<(Component, Component)>();

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
		{
			if (ignore)
			{
				s_ignored.Add((collider1, collider2));
				s_ignored.Add((collider2, collider1));
			}
			else
			{
				s_ignored.Remove((collider1, collider2));
				s_ignored.Remove((collider2, collider1));
			}
		}

		// The colliders on the mask's layers whose box is within radius of point
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
		{
			return Engine.Active<Collider2D>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && Within(c, point, radius)).ToArray();
		}

		private static bool Within(Collider2D collider, Vector2 point, float radius)
		{
			(Vector3 min, Vector3 max) = Box(collider);
			// A capsule counts as its whole box here, so its corners reach the circle where
			// Unity's rounded capsule would not.
			Vector2 nearest = new Vector2(System.Math.Clamp(point.x, min.x, max.x), System.Math.Clamp(point.y, min.y, max.y));
			return Vector2.Distance(nearest, point) <= radius;
		}

		// A collider's box: its object's world position + offset, of its size
		private static (Vector3 min, Vector3 max) Box(Component collider)
		{
			Vector3 center = collider.transform.position;
			Vector3 size;
			if (collider is BoxCollider box)
			{
				size = box.size;
			}
			else
			{
				center = center + (Vector3)((Collider2D)collider).offset;
				size = collider is BoxCollider2D box2D ? box2D.size : ((CapsuleCollider2D)collider).size;
			}
			Vector3 half = size * 0.5f;
			return (center - half, center + half);
		}

		private static bool Touch(Component a, Component b, bool depth)
		{
			(Vector3 minA, Vector3 maxA) = Box(a);
			(Vector3 minB, Vector3 maxB) = Box(b);
			return minA.x <= maxB.x + m_touching && minB.x <= maxA.x + m_touching && minA.y <= maxB.y + m_touching && minB.y <= maxA.y + m_touching
				&& (!depth || minA.z <= maxB.z + m_touching && minB.z <= maxA.z + m_touching);
		}

		internal static void Step()
		{
			float dt = Time.deltaTime;
			List<Collider2D> colliders = Engine.Active<Collider2D>();
			foreach (Rigidbody2D body in Engine.Active<Rigidbody2D>())
			{
				// Gravity, then move by velocity
				if (!body.isKinematic)
				{
					body.velocity.y -= 9.81f * body.gravityScale * dt;
				}
				Vector3 before = body.transform.position;
				body.transform.position = before + new Vector3(body.velocity.x * dt, body.velocity.y * dt, 0);
				if (body.velocity.y < 0)
				{
					Land(body, before.y, colliders);
				}
			}

			// Contacts between the pairs of active colliders that are not ignored
			HashSet<(Component, Component)> contacts = new HashSet<(Component, Component)>();
			AddContacts(contacts, colliders.Cast<Component>().ToList(), false);
			AddContacts(contacts, Engine.Active<BoxCollider>().Cast<Component>().ToList(), true);
			foreach ((Component a, Component b) in contacts)
			{
				Report(a, b, s_contacts.Contains((a, b)) ? "Stay" : "Enter");
			}
			foreach ((Component a, Component b) in s_contacts.Where(pair => !contacts.Contains(pair)))
			{
				Report(a, b, "Exit");
			}
			s_contacts = contacts;
		}

		// A body moving down whose own solid collider was above the top of a static solid collider, and now overlaps it, is set on that top
		private static void Land(Rigidbody2D body, float yBefore, List<Collider2D> colliders)
		{
			foreach (Collider2D own in colliders.Where(c => c.gameObject == body.gameObject && !c.isTrigger))
			{
				// Only colliders on objects without a Rigidbody2D can be landed on, so one body
				// drops through another, which Unity's solver would stop.
				foreach (Collider2D ground in colliders.Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null))
				{
					(Vector3 min, Vector3 max) = Box(own);
					(Vector3 groundMin, Vector3 groundMax) = Box(ground);
					if (yBefore + own.offset.y > groundMax.y && min.y < groundMax.y && max.y > groundMin.y && min.x < groundMax.x && max.x > groundMin.x)
					{
						Vector3 position = body.transform.position;
						body.transform.position = new Vector3(position.x, position.y + groundMax.y - min.y, position.z);
						body.velocity.y = 0;
					}
				}
			}
		}

		private static void AddContacts(HashSet<(Component, Component)> contacts, List<Component> colliders, bool depth)
		{
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Component a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && !s_ignored.Contains((a, b)) && Touch(a, b, depth))
					{
						contacts.Add((a, b));
					}
				}
			}
		}

		// Trigger or collision messages to the scripts on both colliders' objects
		private static void Report(Component a, Component b, string phase)
		{
			// Messages go out for any touching pair, whether or not either side has a body, and
			// for 3D boxes whether or not either is a trigger. Unity needs a rigidbody on at least
			// one side, and a trigger for trigger messages.
			if (a is Collider)
			{
				Engine.SendAll(a.gameObject, "OnTrigger" + phase, b);
				Engine.SendAll(b.gameObject, "OnTrigger" + phase, a);
			}
			else if (((Collider2D)a).isTrigger || ((Collider2D)b).isTrigger)
			{
				Engine.SendAll(a.gameObject, "OnTrigger" + phase + "2D", b);
				Engine.SendAll(b.gameObject, "OnTrigger" + phase + "2D", a);
			}
			else
			{
				Engine.SendAll(a.gameObject, "OnCollision" + phase + "2D", new Collision2D { gameObject = b.gameObject });
				Engine.SendAll(b.gameObject, "OnCollision" + phase + "2D", new Collision2D { gameObject = a.gameObject });
			}
		}
	}
}
