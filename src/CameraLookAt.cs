using UnityEngine;

/// <summary>
/// Keeps the camera at the view point it was given as the plane moves, looking at the plane while
/// enabled.
/// </summary>
public class CameraLookAt : MonoBehaviour
{
	public Transform Target;
	Transform viewPos;

	public void SetNewPos(Transform pos)
	{
		viewPos = pos;
		transform.position = pos.position;
	}

	void LateUpdate()
	{
		if (viewPos) { transform.position = viewPos.position; }
		if (Target) { transform.LookAt(Target); }
	}
}
