// Stand-ins for the outside code that the scripts call. Each class says what it stands in for.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Fungus
{
	/// <summary>Stands in for Fungus' Flowchart: the dialogue blocks are scene data, so only the
	/// boolean variables that the scripts read and write are kept. The host's part sets the variable
	/// a block would set at its end.</summary>
	public class Flowchart : MonoBehaviour
	{
		readonly Dictionary<string, bool> booleans = new Dictionary<string, bool>();

		public bool GetBooleanVariable(string key)
		{
			return booleans.TryGetValue(key, out bool value) && value;
		}

		public void SetBooleanVariable(string key, bool value)
		{
			booleans[key] = value;
		}
	}
}

namespace ChartboostSDK
{
	/// <summary>Stands in for the Chartboost ad service: it shows nothing and logs the call.</summary>
	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost: cache interstitial at " + location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost: show interstitial at " + location);
		}
	}

	public sealed class CBLocation
	{
		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public static readonly CBLocation Default = new CBLocation("Default");

		public override string ToString()
		{
			return name;
		}
	}
}

/// <summary>Stands in for Easy Touch's joystick: the host's part sets its axes; it reads 0 while not
/// activated.</summary>
public class ETCJoystick : MonoBehaviour
{
	public bool activated = true;

	public float axisX;

	public float axisY;
}

/// <summary>Stands in for Easy Touch's ETCInput: an axis of the first active joystick in the scene.</summary>
public static class ETCInput
{
	public static float GetAxis(string axisName)
	{
		foreach (GameObject gameObject in Engine.objects.ToArray())
		{
			ETCJoystick joystick = gameObject.GetComponent<ETCJoystick>();
			if (joystick == null || !gameObject.activeInHierarchy)
				continue;
			if (!joystick.activated)
				return 0f;
			return axisName == "Horizontal" ? joystick.axisX : joystick.axisY;
		}
		return 0f;
	}
}

/// <summary>Stands in for the MeleeWeaponTrail sword trail renderer: only its life time, which the
/// player's script eases.</summary>
public class MeleeWeaponTrail : MonoBehaviour
{
	public static float _lifeTime = 1f;
}

/// <summary>Stands in for the SwipeControl selector: a horizontal swipe of the first touch steps
/// currentValue by one within 0..maxValue.</summary>
public class SwipeControl : MonoBehaviour
{
	public int currentValue;

	public int maxValue;

	public float minSwipeDistance = 50f;

	Vector2 start;

	void Update()
	{
		if (Input.touchCount == 0)
			return;
		Touch touch = Input.touches[0];
		if (touch.phase == TouchPhase.Began)
			start = touch.position;
		else if (touch.phase == TouchPhase.Ended && Math.Abs(touch.position.x - start.x) >= minSwipeDistance)
			currentValue = Math.Clamp(currentValue + (touch.position.x < start.x ? 1 : -1), 0, maxValue);
	}
}
