/*
 * Cycles the player camera through a list of view points and then a cabin view, each call to
 * ChangeView moving one step. curView indexes cameraViewPoints; the value one past the last index
 * means cabin mode, and stepping beyond that wraps back to point 0. ShowCabineCamera keeps the two
 * cameras and the gameplay window's cabin display in step. CrushCamSet pins the view to a fixed
 * crash position by turning off the look-at component.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraPlayerCtrl : MonoBehaviour
{
	public static CameraPlayerCtrl Instance;
	public UnityStandardAssets.ImageEffects.BlurOptimized blurEffect;
	public List<Transform> cameraViewPoints;
	public CameraLookAt lookatComponent;
	public Camera CabineCam;
	public Camera StandartCam;
	public Transform CrashCamPos;
	int curView = -1;
	// Use this for initialization
	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		ChangeView();
	}

	public void BlurEnable(bool isEnable)
	{
		if (!blurEffect) {return;}
		blurEffect.enabled = isEnable;
	}

	public void ChangeView()
	{
		if (!lookatComponent)
		{
			Debug.LogError("CameraPlayerCtrl lookatComponent == null");
			return;
		}

		if (cameraViewPoints.Count < 1) {return;}

		// Trace with two points: -1 becomes 0 and 0 becomes 1, showing those points; 1 becomes 2,
		// which is cabin mode; 2 becomes 3, which wraps to 0.
		curView++;
		if (curView < cameraViewPoints.Count) 
		{
			ShowCabineCamera(false); 
			lookatComponent.SetNewPos(cameraViewPoints[curView]);
		}

		if (curView == cameraViewPoints.Count) 
		{
			ShowCabineCamera(true); 
		}

		if(curView > cameraViewPoints.Count)
		{
			curView = 0;
			lookatComponent.SetNewPos(cameraViewPoints[curView]);
			ShowCabineCamera(false); 
		}
	}

	public void ResetCam()
	{
		curView = -1;
		ChangeView();
	}

	public void CrushCamSet()
	{
		ShowCabineCamera(false); 
		if (CrashCamPos) 
		{
			lookatComponent.SetNewPos(CrashCamPos);
			lookatComponent.enabled = false;
		}
	}



	void ShowCabineCamera(bool isShow)
	{
		if (GamePlayWnd.Instance)
		{
			GamePlayWnd.Instance.ShowCabine(isShow);
		}
		if (CabineCam) { CabineCam.enabled = isShow;}
		if (StandartCam) { StandartCam.enabled = !isShow;}

	}
}
