/*
 * Holds the tuning values for two camera behaviours, orbiting and smooth following, as
 * serializable classes so that Unity shows and saves them as inspector fields. The Space
 * attributes only add gaps between groups.
 */
using UnityEngine;

namespace BRIDAVEX
{
[System.Serializable]
public class CameraOrbitSettings
{
	public float			distance = 10.0f;
	[Space(5.0f)]
	public float			horizontalSpeed = 5.0f;
	public float			verticalSpeed = 2.5f;
	public float			distanceSpeed = 10.0f;
	[Space(5.0f)]
	public float			minVerticalAngle = -20.0f;
	public float			maxVerticalAngle = 80.0f;
	/// <summary>
	/// The default distance of 10 lies inside this 5 to 50 range.
	/// </summary>
	public float			minDistance = 5.0f;
	public float			maxDistance = 50.0f;
	[Space(5.0f)]
	public float			orbitDamping = 4.0f;
	public float			distanceDamping = 4.0f;
}

[System.Serializable]
public class CameraSmoothFollowSettings
{
	public float			distance = 10.0f;
	public float			height = 5.0f;
	public float			viewHeightRatio = 0.5f;
	[Space(5.0f)]
	public float			heightDamping = 2.0f;
	public float			rotationDamping = 3.0f;
	[Space(5.0f)]
	public bool				followVelocity = true;
	public float			velocityDamping = 5.0f;
}

}
