/*
 * Turns an on-screen stick's Pivot position into two axes. Each frame the pivot is clamped to the
 * box collider's area. Its offset divided by half the collider size gives X and Y in -1 to 1,
 * rounded to three decimals. When not pressed, the pivot eases back to the centre. The press
 * callbacks switch that state, and other code reads the axes through GetXaxis and GetYaxis.
 */
using UnityEngine;

public class JoyStickCtrl : MonoBehaviour {
	public static JoyStickCtrl Instance;
	public Transform Pivot;
	public bool isDebugXYAxises = false;
	public bool isTiltWhenLeftOrRight = false;
	public float TiltAngle = 45.0f;
	public bool TiltRevers = false;
	private Vector2 clickedPos=new Vector2(0.0f,0.0f);
	public float SpeedToResetPosition=1.0f;
	public float XaxisCurrent = 0.0f; 
	public float YaxisCurrent = 0.0f;
	public bool isJoystickListen=false;	
	BoxCollider JoystickCollider;
	float Xaxis = 0.0f;
	float Yaxis = 0.0f;
	public float GetXaxis()
	{
		return XaxisCurrent;
	}
	public float GetYaxis()
	{
		return YaxisCurrent;
	}
	void ListenJoystickPress()
	{
		if (!isJoystickListen)
						return;
		GetClickedCoordinates();
	}
	void GetClickedCoordinates()
	{
		clickedPos=Pivot.localPosition;
	}
	public void OnPressDownJoyStick()
	{
		isJoystickListen=true;
	}
	public void OnPressUpJoyStick()
	{
		isJoystickListen=false;
	}
	public void OnDragOut()
	{

	}
	void BlockMoveAroundCollider()
	{
		if (!JoystickCollider)
		return;
		
		float xSize=0.0f;
		float ySize=0.0f;
		xSize=JoystickCollider.size.x;
		ySize=JoystickCollider.size.y;

		Vector3 tmp=Pivot.localPosition;

		// Example: a collider 200 wide keeps x within -100 to 100.
		if (Pivot.localPosition.x <-xSize/2)
		tmp.x=-xSize/2;
		
		if (Pivot.localPosition.x >xSize/2)
		tmp.x=xSize/2;
		
		if (Pivot.localPosition.y <-ySize/2)
		tmp.y=-ySize/2;
		
		if (Pivot.localPosition.y >ySize/2)
		tmp.y=ySize/2;

		Pivot.localPosition=tmp;
		
	}
	void TiltWhenLeftOrRight()
	{
		if (!isTiltWhenLeftOrRight)
			return;


		Vector3 curentAngle=Pivot.localEulerAngles;
		// Example: TiltAngle 45 and X 0.5 rotate the pivot to -22.5 degrees about Z, or +22.5 with
		// TiltRevers.
		float toTilt=TiltAngle*XaxisCurrent;

		if (!TiltRevers)
		toTilt=(-1)*toTilt;

		curentAngle.z=toTilt;
		Pivot.localEulerAngles=curentAngle;
	}
	// Use this for initialization
	void Start () {
	
		JoystickCollider=GetComponent<BoxCollider>();

		if (!JoystickCollider)
		{
			Debug.LogError("JoystickCollider not enabled in joystick");
		}
			

	}
	void CalculateXYaxis()
	{
		float PivotX=Pivot.localPosition.x;
		float PivotY=Pivot.localPosition.y;
		// The collider is used here without a check, so Start must have found one.
		float BiggestX=JoystickCollider.size.x;
		float BiggestY=JoystickCollider.size.y;

		float Xresult=0.0f;
		float Yresult=0.0f;
		// Example: pivot x 50 in a collider 200 wide gives 0.5.
		Xresult=PivotX/(BiggestX/2);
		Yresult=PivotY/(BiggestY/2);

		Xresult=(float)System.Math.Round(Xresult,3);
		Yresult=(float)System.Math.Round(Yresult,3);		

		XaxisCurrent=Xresult;
		YaxisCurrent=Yresult;

		if (isDebugXYAxises)
		{
			Debug.Log("Xaxis = "+Xresult+"| Yaxis = "+ Yresult);
		}
	}
	void Stabilise()
	{
		if (isJoystickListen)
		return;
		// Only X and Y ease toward the centre; the pivot's Z is kept.
		Pivot.localPosition=Vector3.Lerp(Pivot.localPosition, new Vector3(0,0,Pivot.localPosition.z), Time.deltaTime*SpeedToResetPosition);
	}
	// Update is called once per frame
	void Update () {

		ListenJoystickPress();
		BlockMoveAroundCollider();
		CalculateXYaxis();
		TiltWhenLeftOrRight();
		Stabilise();

	}
	void Awake()
	{
		Instance=this;
	}
}
