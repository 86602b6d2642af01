/*
 * Stand-in for the Unity engine's physics and camera (not the engine itself), plain: a rigidbody falls
 * under gravity and rests on the boxes under it; two boxes that start touching, one of them with a
 * rigidbody, send OnCollisionEnter to the scripts of both. The camera looks along +z on a fixed screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
	}

	// A box centred on its object's position.
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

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
		const float Gravity = -9.81f, Margin = 1e-3f;
		static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		// The nearest box on the ray.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			// Only box colliders are tested; Unity's Raycast hits colliders of every shape.
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				float near = 0, far = float.MaxValue;
				for (int axis = 0; axis < 3; axis++)
				{
					float low = box.transform.position[axis] - box.size[axis] / 2 - ray.origin[axis];
					float high = low + box.size[axis];
					if (ray.direction[axis] == 0)
					{
						if (low > 0 || high < 0)
							far = -1;
						continue;
					}
					float t1 = low / ray.direction[axis], t2 = high / ray.direction[axis];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < nearest)
				{
					nearest = near;
					hit.collider = box;
					hit.point = ray.origin + ray.direction * near;
				}
			}
			return hit.collider != null;
		}

		internal static void Step(float dt)
		{
			BoxCollider[] boxes = Object.FindObjectsOfType<BoxCollider>();
			foreach (BoxCollider box in boxes.Where(b => b.rigidbody != null))
			{
				Rigidbody body = box.rigidbody;
				// Only the y velocity moves the body, and nothing turns it; Unity's rigidbody
				// moves on all three axes, rotates and can be pushed sideways by other colliders.
				body.velocity.y += Gravity * dt;
				Vector3 position = box.transform.position;
				float half = box.size.y / 2, y = position.y + body.velocity.y * dt;
				foreach (BoxCollider other in boxes)
				{
					float top = other.transform.position.y + other.size.y / 2;
					if (other != box && Overlap(box, other, 0) && Overlap(box, other, 2) && position.y - half >= top - Margin && y - half < top)
					{
						y = top + half;
						body.velocity.y = 0;
					}
				}
				box.transform.position = new Vector3(position.x, y, position.z);
			}
			HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if ((a.rigidbody != null || b.rigidbody != null) && Overlap(a, b, 0) && Overlap(a, b, 1) && Overlap(a, b, 2))
					{
						touching.Add((a, b));
						if (!contacts.Contains((a, b)))
						{
							Collide(a, b);
							Collide(b, a);
						}
					}
				}
			contacts = touching;
		}

		static bool Overlap(BoxCollider a, BoxCollider b, int axis)
		{
			return Math.Abs(a.transform.position[axis] - b.transform.position[axis]) <= (a.size[axis] + b.size[axis]) / 2 + Margin;
		}

		static void Collide(BoxCollider box, BoxCollider other)
		{
			foreach (MonoBehaviour script in box.gameObject.components.OfType<MonoBehaviour>().ToArray())
				Engine.Send(script, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
		}
	}

	public class Camera : Behaviour
	{
		// The screen of this stand-in, in pixels, and the vertical field of view in degrees.
		const float Width = 800, Height = 480, FieldOfView = 60;

		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

		public Vector3 ViewportToWorldPoint(Vector3 point)
		{
			float halfHeight = point.z * (float)Math.Tan(FieldOfView * Math.PI / 360);
			return transform.position + new Vector3((2 * point.x - 1) * halfHeight * Width / Height, (2 * point.y - 1) * halfHeight, point.z);
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			return new Ray(transform.position, ViewportToWorldPoint(new Vector3(point.x / Width, point.y / Height, 1)) - transform.position);
		}
	}
}
