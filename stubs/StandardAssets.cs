// Stand-in for Unity's Standard Assets (FirstPersonController, SuperHose, image effects, CrossPlatformInput) and the DG.Tweening and SceneManagement namespaces, written from the scripts' calls.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
	/// <summary>Walks with W/S and A/D, jumps with Space or m_Jump (higher for a super-jump flag) and falls back to the height it jumped from.</summary>
	public class FirstPersonController : MonoBehaviour
	{
		public bool canmove = true;
		public bool m_Jump, redsuperjump, greensuperjump, bluesuperjump, touchingice, flightenabled, sheepbaa;
		const float walkspeed = 5, jumpspeed = 5, gravity = 20;
		Vector3 walk;
		float vertical, groundheight;
		bool jumping;

		void Update()
		{
			sheepbaa = false;
			if (!canmove) return;
			Vector3 wanted = Input.WalkDirection(transform) * walkspeed;
			// On ice the walking velocity slides toward the wanted one instead of taking it at once.
			walk = touchingice ? Vector3.Lerp(walk, wanted, Time.deltaTime) : wanted;
			transform.position += walk * Time.deltaTime;
			if (flightenabled)
			{
				jumping = false;
				if (Input.GetKey(KeyCode.Space)) transform.position += Vector3.up * walkspeed * 2 * Time.deltaTime;
				return;
			}
			if (!jumping && (m_Jump || Input.GetKeyDown(KeyCode.Space)))
			{
				vertical = bluesuperjump ? jumpspeed * 3 : redsuperjump ? jumpspeed * 4 : greensuperjump ? jumpspeed * 5 : jumpspeed;
				m_Jump = redsuperjump = greensuperjump = bluesuperjump = false;
				groundheight = transform.position.y;
				jumping = true;
				sheepbaa = true;
			}
			if (jumping)
			{
				vertical -= gravity * Time.deltaTime;
				Vector3 pos = transform.position;
				pos.y += vertical * Time.deltaTime;
				jumping = pos.y > groundheight;
				if (!jumping) pos.y = groundheight;
				transform.position = pos;
			}
		}
	}
}

namespace UnityStandardAssets.Effects
{
	/// <summary>While enabled and the left button is held, its particles play and the first collider along its forward ray gets OnParticleCollision.</summary>
	public class SuperHose : MonoBehaviour
	{
		public bool superhoseenabled;

		void Update()
		{
			bool spraying = superhoseenabled && Input.GetMouseButton(0);
			foreach (var ps in GetComponentsInChildren<ParticleSystem>())
			{
				if (spraying) ps.Play();
				else ps.Stop();
			}
			if (spraying && Physics.Raycast(new Ray(transform.position, transform.forward), out RaycastHit hit))
				hit.collider.gameObject.SendMessage("OnParticleCollision", gameObject);
		}
	}
}

namespace UnityStandardAssets.ImageEffects
{
	public class Vortex : MonoBehaviour
	{
	}

	public class SunShafts : MonoBehaviour
	{
		public float sunShaftBlurRadius = 2.5f;
	}

	public class BloomOptimized : MonoBehaviour
	{
		public float intensity = 0.75f;
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	internal static class NamespaceOnly { }
}

namespace UnityEngine.SceneManagement
{
	internal static class NamespaceOnly { }
}

namespace DG.Tweening
{
	internal static class NamespaceOnly { }
}
