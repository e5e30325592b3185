// Stand-ins for Unity's built-in components that the scripts use: Animator (states are played by
// the host's part, since the controllers are assets), NavMeshAgent (moves straight to its
// destination), AudioSource, Camera and the colliders.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		string state = "";

		public float speed = 1f;

		public void SetBool(string name, bool value)
		{
			CheckAlive();
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out bool value) && value;
		}

		/// <summary>Makes the named state the current one.</summary>
		public void Play(string stateName)
		{
			state = stateName;
		}

		public void Stop()
		{
			state = "";
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state);
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo(string state)
		{
			this.state = state;
		}

		public bool IsName(string name)
		{
			return state == name;
		}
	}

	/// <summary>The old navigation agent API: while enabled and not stopped it walks its transform
	/// straight toward the destination at speed units per second.</summary>
	public class NavMeshAgent : Behaviour
	{
		float agentSpeed = 3.5f;

		bool stopped;

		bool hasDestination;

		Vector3 target;

		public Vector3 destination
		{
			get => hasDestination ? target : transform.position;
			set => SetDestination(value);
		}

		public float speed
		{
			get => agentSpeed;
			set
			{
				CheckAlive();
				agentSpeed = value;
			}
		}

		public bool SetDestination(Vector3 position)
		{
			CheckAlive();
			target = position;
			hasDestination = true;
			return true;
		}

		public void Stop()
		{
			CheckAlive();
			stopped = true;
		}

		public void Resume()
		{
			CheckAlive();
			stopped = false;
		}

		internal void Move(float deltaTime)
		{
			if (stopped || !hasDestination)
				return;
			Vector3 gap = target - transform.position;
			float step = agentSpeed * deltaTime;
			if (gap.magnitude <= step)
				transform.position = target;
			else
			{
				transform.position = transform.position + gap.normalized * step;
				transform.forward = gap.normalized;
			}
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		public float pitch = 1f;

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera camera = gameObject.GetComponent<Camera>();
					if (camera != null && camera.enabled)
						return camera;
				}
				return null;
			}
		}
	}

	public class Collider : Behaviour
	{
	}

	public class SphereCollider : Collider
	{
	}
}
