using UnityEngine;

/// <summary>
/// Keeps the control type (1 tilt, 0 buttons) in GameData and hands the chosen input to the plane
/// each frame: the joystick axes, or the device tilt against its calibrated level, clamped to -1..1.
/// </summary>
public class ScModTiltCtrl : MonoBehaviour
{
	public static ScModTiltCtrl Instance;
	Vector3 calibratedTilt = Vector3.zero;

	public bool IsTilt()
	{
		if (!GameData.Instance) { Debug.LogError("ScModTiltCtrl IsTilt: GameData.Instance == null"); return false; }
		return GameData.Instance.GetControls() == 1;
	}

	public void SetEnableTilt() { SetControls(1); }

	public void SetDisableTilt() { SetControls(0); }

	void SetControls(int type)
	{
		if (GameData.Instance) { GameData.Instance.SetControls(type); }
		else { Debug.LogError("ScModTiltCtrl SetControls: GameData.Instance == null"); }
	}

	public void CalibrateTilt()
	{
		calibratedTilt = Input.acceleration;
		Debug.Log("ScModTiltCtrl CalibrateTilt = " + calibratedTilt);
	}

	void Update()
	{
		if (!AirBusCtrl.Instance)
			return;

		float leftRight = 0.0f;
		float upDown = 0.0f;
		if (IsTilt())
		{
			Vector3 tilt = Input.acceleration - calibratedTilt;
			leftRight = Mathf.Clamp(tilt.x, -1.0f, 1.0f);
			upDown = Mathf.Clamp(tilt.y, -1.0f, 1.0f);
		}
		else if (JoyStickCtrl.Instance)
		{
			leftRight = JoyStickCtrl.Instance.GetXaxis();
			upDown = JoyStickCtrl.Instance.GetYaxis();
		}
		AirBusCtrl.Instance.SetLeftRightFromInput(leftRight);
		AirBusCtrl.Instance.SetUpDownFromInput(upDown);
	}

	void Awake()
	{
		Instance = this;
	}
}
