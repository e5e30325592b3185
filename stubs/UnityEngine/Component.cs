// Stand-in for Unity's Component, Behaviour and MonoBehaviour: the link to the GameObject, enabled,
// coroutines, Invoke and InvokeRepeating. The engine loop in Engine.cs calls the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; private set; }

		public Transform transform
		{
			get
			{
				CheckAlive();
				return gameObject.transform;
			}
		}

		public string tag
		{
			get => gameObject.tag;
			set => gameObject.tag = value;
		}

		internal void Attach(GameObject owner)
		{
			gameObject = owner;
			name = owner.name;
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual bool IsLive => !destroyed && gameObject.activeInHierarchy;
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				CheckAlive();
				isEnabled = value;
				Engine.Refresh(gameObject);
			}
		}

		internal override bool IsLive => isEnabled && base.IsLive;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, wasLive, started;

		internal readonly List<Coroutine> running = new List<Coroutine>();

		/// <summary>Ends this script's coroutines; the frame loop drops them.</summary>
		internal void StopRunning()
		{
			foreach (Coroutine coroutine in running)
				coroutine.done = true;
			running.Clear();
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine(this, routine);
			if (!gameObject.activeInHierarchy)
			{
				// Unity logs this case as an error. This stub only uses Debug.Log, and the
				// Coroutine it returns is never stepped.
				Debug.Log("Coroutine couldn't be started because " + name + " is inactive");
				return coroutine;
			}
			Engine.coroutines.Add(coroutine);
			running.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = Engine.FindMethod(GetType(), methodName);
			return StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = -1 });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
		}
	}

	/// <summary>A running coroutine: it resumes once a frame, or once its WaitForSeconds has passed in
	/// scaled time.</summary>
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		float resumeAt;
		int resumeFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Due => Engine.frame >= resumeFrame && Time.time >= resumeAt;

		internal void Step()
		{
			if (!routine.MoveNext())
			{
				done = true;
				owner.running.Remove(this);
				return;
			}
			resumeFrame = Engine.frame + 1;
			resumeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
