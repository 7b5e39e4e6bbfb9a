/*
 * Flies the player plane's rigidbody. Each frame, Update smooths the force, the rotation inputs
 * and the gear direction. Each physics step, FixedUpdate pushes the body along its forward axis by
 * that smoothed force, then applies rotation, roll, down force and wing poses, and reads the
 * accelerator to set the next target force. Steering enters through SetLeftRightFromInput and
 * SetUpDownFromInput, and thrust enters from AccelerateListener as CurrentForce, which is lerped
 * into lerpedForce. SetOnGround switches between air and ground, and the per-second air and ground
 * counters gate an automatic force correction. Start holds the brake for two seconds and starts
 * the counters; Crush ends the flight once and stops every coroutine.
 */
using UnityEngine;
using System.Collections;

public class AirBusCtrl : MonoBehaviour {

	public static AirBusCtrl Instance;
	public Rigidbody RigBodyAir;
	public float CurrentForce=0.0f;
	public float MaxVelosity=10.0f;
	public float MaxVelosityRadar=10.0f;
	public float MaxForce=150.0f;
	public float ForceChangeLerpSpeed=1.0f;
	public float SpeedOnEnableTrails=10.0f;
	/// <summary>
	/// Body speed cached in FixedUpdate. GetSpeed returns this copy, so steering gates and the
	/// speed meter see the previous physics step's speed.
	/// </summary>
	float CurrentVelosity=0.0f;
	float leftRightVal;
	float upDownVal;
	public TrailRenderer TrailLeft;
	public TrailRenderer TrailRight;
	public GameObject BackCenterWing;
	public GameObject BackLeftWing;
	public GameObject BackRightWing;
	public GameObject LeftWing;
	public GameObject RightWing;
	public GameObject WheelsPivotleft;
	public GameObject WheelsPivotRight;
	public GameObject WheelsPivotForward;
	/// <summary>
	/// Pending wheel-deactivation coroutine, kept so that ShowWheels or a later HideWheels can
	/// cancel it.
	/// </summary>
	IEnumerator hideWheelsRoutine;
	public float BackCenterKoeficent=30.0f;
	public float BackLeftRightCoeficent=20.0f;
	private float ForwardWheelRotFrom;
	private float ForwardWheelRotTo=90.0f;
	public float MaksHorisAngle=20;
	private float ForwardWheelCurrentX;
	private float LeftWheelRotFrom;
	private float LeftWheelRotTo=90.0f;
	private float LeftWheelCurrent;

	private float RightWheelRotFrom;
	private float RightWheelRotTo=-90.0f;
	private float RightWheelCurrent;

	private float wheelsAnimationSpeed=1.0f;

	/// <summary>
	/// Angles that RefreshWheelsHiding eases toward each frame. ShowWheels sets them to the From
	/// angles (0 unless changed) and HideWheels sets them to the To angles.
	/// </summary>
	private float tmpToLeft =0.0f;
	private float tmpToRight=0.0f;
	private float tmpToForward=0.0f;

	public GameObject Body_ModelForhideOn_Crash;
	bool isCrashed=false;

	private int timerOnAirSeconds=0;
	private int timerOnGroundSeconds=0;
	private int timerOnInstanceSeconds=0;

	/// <summary>
	/// While true, SetForceToPlayer leaves CurrentForce alone, so the accelerator cannot undo a
	/// correction. AccelerationFixedUpdate clears it only when it reaches its end without an early
	/// return.
	/// </summary>
	bool IsCorrectinForceNow=false;
	float lerpedForce=0.0f;
	bool isNowBracke=false;
	float brackeLerpSpeed=0.07f;
	float maxDownForce=5.0f;
	/// <summary>
	/// Below speed 10, both steering inputs decay to 0 instead of following input. speedToAllowFly
	/// (120) gates pitch during the first 20 seconds of the flight.
	/// </summary>
	float speedToAllowLeftRight=10.0f;
	float speedToAllowFly=120.0f;
	float rotLeftRightVal;
	float rotUpDownVal;
	float zRotate=0.0f;
	float tmpRotLeftVal=0.0f;
	float rotZvalue;
	float correctedUpdown=0.0f;
	float tmpUpDownVal=0.0f;
	float lerpX;
	Vector3 newUpdDown=new Vector3(0.0f,0.0f,0.0f);
	float lerpSped=1.0f;
	float tmpUpDown=0.0f;
	public bool ISdebugSpeed = true;
	public float EnginePitchFrom=0.8f;
	public float EnginePitchTo=1.2f;
	public float LeftRightsharper=2.0f;
	public float UpDownsharper=2.0f;
	bool isOnGround=false;
	/// <summary>
	/// Maps plane index 0 to 3 onto MaxForce 170, 200, 210 and 220. Any other index keeps the
	/// current MaxForce (150 by default).
	/// </summary>
	void LoadSpeedPreset()
	{
		Debug.Log("AirBusCtrl: speed preset changed");
		if(!GameData.Instance)
		{
			Debug.LogError(" AirBusCtrl: LoadSpeedPreset: GameData.Instance==null ");
			return;
		}

		int plainIndex=0;
		plainIndex=GameData.Instance.GetCurrentPlain();
		if (plainIndex==0)
		{
			MaxForce=170.0f;
		}
		if (plainIndex==1)
		{
			MaxForce=200.0f;
		}
		if (plainIndex==2)
		{
			MaxForce=210.0f;
		}
		if (plainIndex==3)
		{
			MaxForce=220.0f;
		}
		Debug.Log("AirBusCtrl: speed preset MaxForce = "+MaxForce);
	   
	}

	void UpdateWings()
	{
		BackWings();
	}

	void BackWings()
	{
		if (BackCenterWing)
		{
			// Example: leftRightVal 0.5 with coefficient 30 turns the centre fin to -15 degrees
			// about Y.
			float tmp=leftRightVal*BackCenterKoeficent;
			BackCenterWing.transform.localRotation=Quaternion.Euler(0.0f,-tmp,0.0f);
		}
		float upVal=GetCurrentUpdownValue();
		if (BackLeftWing && BackRightWing)
		{
			// Both rear wings get the same pitch angle, so they always move together.
			float tmp=upVal*BackLeftRightCoeficent;
			BackLeftWing.transform.localRotation=Quaternion.Euler(-tmp, 0.0f,0.0f);
			BackRightWing.transform.localRotation=Quaternion.Euler(-tmp, 0.0f,0.0f);
		}
	}
	float GetCurrentUpdownValue()
	{
		return upDownVal;
	}
	public void ShowWheels()
	{

		if (!WheelsPivotleft || !WheelsPivotRight || !WheelsPivotForward)
		{
			Debug.LogError("AirBusCtrl ShowWheels: !WheelsPivotleft || !WheelsPivotRight");
			return;
		}
		// Cancelling the pending deactivation first stops the wheels from switching off 3 seconds
		// after being extended.
		if (hideWheelsRoutine != null) { StopCoroutine(hideWheelsRoutine); }
		WheelsPivotleft.SetActive(true);
		WheelsPivotRight.SetActive(true);
		WheelsPivotForward.SetActive(true);
		tmpToLeft=LeftWheelRotFrom;
		tmpToRight=RightWheelRotFrom;
		tmpToForward=ForwardWheelRotFrom;

		 if (SndCtrl.Instance)
		 {
		 	SndCtrl.Instance.WheelsClose();
		 }


	}
	public void HideWheels()
	{
		if (!WheelsPivotleft || !WheelsPivotRight || !WheelsPivotForward)
		{
			Debug.LogError("AirBusCtrl HideWheels: !WheelsPivotleft || !WheelsPivotRight");
			return;
		}
		tmpToLeft=LeftWheelRotTo;
		tmpToRight=RightWheelRotTo;
		tmpToForward=ForwardWheelRotTo;

		  if (SndCtrl.Instance)
		 {
		 	SndCtrl.Instance.WheelsClose();
		 }


		// Wheels are deactivated 3 seconds after the last retract, once the retract animation has
		// had time to play, unless ShowWheels comes first.
		if (hideWheelsRoutine != null) { StopCoroutine(hideWheelsRoutine); }
		hideWheelsRoutine = HideWheelsTime();
		StartCoroutine(hideWheelsRoutine);
	 
	}

	void RefreshWheelsHiding()
	{
		 // Each frame covers deltaTime*speed of the remaining gap. At 60 fps that is about 1.7% of
		 // the way toward the target. There are no null checks here, so all three pivots must be
		 // assigned.
		 LeftWheelCurrent=Mathf.Lerp(LeftWheelCurrent,tmpToLeft, Time.deltaTime*wheelsAnimationSpeed);
		 RightWheelCurrent=Mathf.Lerp(RightWheelCurrent,tmpToRight, Time.deltaTime*wheelsAnimationSpeed);
		 ForwardWheelCurrentX=Mathf.Lerp(ForwardWheelCurrentX,tmpToForward, Time.deltaTime*wheelsAnimationSpeed);

		 WheelsPivotleft.transform.localEulerAngles=new Vector3(0,0,LeftWheelCurrent);
		 WheelsPivotRight.transform.localEulerAngles=new Vector3(0,0,RightWheelCurrent);
		 WheelsPivotForward.transform.localEulerAngles=new Vector3(ForwardWheelCurrentX,0,0);

	}
	System.Collections.IEnumerator HideWheelsTime()
	{
        yield return new WaitForSeconds(3);
		WheelsPivotleft.SetActive(false);
		 WheelsPivotRight.SetActive(false);
		  WheelsPivotForward.SetActive(false);
	}

	public void Crush()
		{
		// One-shot guard. isCrashed is set only after the level fail, sounds, camera, explosion
		// and crashed-model spawn have run.
		if (isCrashed)
			return;

		if (LevelsCtrl.Instance)
		{
			LevelsCtrl.Instance.LevelFail();
		}
		int timeCrush=0;
		timeCrush=timerOnAirSeconds;
		GoogleAnalytics.Instance.LogEvent("Level Failed","Crashed","TimeOnAir : "+timeCrush.ToString(),1);
		Debug.Log("Player on crash stats: Level Failed Crashed  TimeOnAir :"+timeCrush.ToString());	
		if (SndCtrl.Instance)
		{
			SndCtrl.Instance.EngineStop();
		}

		if (SndCtrl.Instance)
		{
			SndCtrl.Instance.PlayerCrush();
		}

		if (CameraPlayerCtrl.Instance)
		{
			CameraPlayerCtrl.Instance.CrushCamSet();
		}
		if (PlayerExplosion.Instance)
		{
			PlayerExplosion.Instance.Spawn(RigBodyAir.transform.position);
		}
		if (RigBodyAir)
		{
				// A kinematic body with its box collider off stays frozen where it crashed and
				// triggers no further contacts.
				RigBodyAir.isKinematic=true;
				BoxCollider box=RigBodyAir.GetComponent<BoxCollider>();
				if (box)
				{
					box.enabled=false;
				}
				
		}

		if (PlayerSpawner.Instance)
		{
			HidePlayerModel();
			PlayerSpawner.Instance.SpawnCrashed(RigBodyAir.transform);
		}


		
		isCrashed=true;
		// Also stops the three counters and any pending wheel deactivation. Nothing here restarts
		// them.
		StopAllCoroutines();
	 }



	void HidePlayerModel()
	{
		if (Body_ModelForhideOn_Crash)
		{
			Body_ModelForhideOn_Crash.SetActive(false);
		}
	}

	System.Collections.IEnumerator TimerOnAirStart()
	{
		// Counts whole seconds for the whole flight. SetOnGround and AccelerationFixedUpdate zero
		// whichever counter does not match the current state, so it measures only the current
		// stretch in the air.
		while (true)
		{
			yield return new WaitForSeconds(1);
			timerOnAirSeconds+=1;
			yield return null;
		}
		
	}
	void TimerOnAirReset()
	{
		timerOnAirSeconds=0;
	}
	System.Collections.IEnumerator TimerOnGroundStart()
	{
		while (true)
		{
			yield return new WaitForSeconds(1);
			timerOnGroundSeconds+=1;
			yield return null;
		}
		
	}
	void TimerOnGroundReset()
	{
		timerOnGroundSeconds=0;
	}
	System.Collections.IEnumerator TimerOnInstanceStart()
	{
		while (true)
		{
			yield return new WaitForSeconds(1);
			timerOnInstanceSeconds+=1;
			yield return null;
		}
		
	}

	void AccelerationFixedUpdate()
	{
		if (!RigBodyAir)
			return;

		int dirMove=0;
		if (isForward)
		{
			dirMove=1;
		}
		else
		{
			dirMove=-1;
		}

		// Zeroes the opposite counter on every physics step, so each counter measures time since
		// the last change of state.
		if (isOnGround)
		{
			TimerOnAirReset();
		}
		if (!isOnGround)
		{
		TimerOnGroundReset();
		}

		// For the first 5 seconds on the ground this returns with IsCorrectinForceNow unchanged.
		if (isOnGround  && 
			(timerOnGroundSeconds<5))
		{
			return;
		}

		// Example: with MaxForce 200 the threshold is 80. After more than 10 seconds airborne,
		// unbraked and below 80, force is lifted to 100 and held there.
		if (!isOnGround && 
			CurrentForce<(MaxForce/2.0f-20.0f) &&
			!isNowBracke &&
			timerOnAirSeconds>10
			)
		{
			CorrectForceOnFly();
			return;
		}
		IsCorrectinForceNow=false;
	}

	void CorrectForceOnFly()
	{
		IsCorrectinForceNow=true;
		CurrentForce=MaxForce/2.0f;
	}
	void CorrectForceOnGround()
	{
		IsCorrectinForceNow=true;
		CurrentForce=MaxForce/4.0f;
	}

	
	void LerpedForceUpdate()
	{
		// While braking, the target force is 0 and the smoothed force decays at half a unit of
		// lerp per second. Otherwise it follows CurrentForce at ForceChangeLerpSpeed.
		if (isNowBracke)
		{
			CurrentForce=0.0f;
			lerpedForce=Mathf.Lerp(lerpedForce,0.0f,Time.deltaTime*0.5f);
			return;
		}

		lerpedForce=Mathf.Lerp (lerpedForce, CurrentForce, Time.deltaTime*ForceChangeLerpSpeed);
	}

	void SetForceToPlayer()
	{
		// The accelerator is read first, which also sets engine pitch, so the sound follows the
		// bar even while a correction or the brake holds the force.
		float axisAcc=0.0f;
		if (AccelerateListener.Instance)
		{
			float accelerateVal=AccelerateListener.Instance.GetAccelerateVal();
			axisAcc=ConvertAxisAcceleratToForce(accelerateVal);
		}
		if (IsCorrectinForceNow)
				return;

		if (isNowBracke)
		{
			CurrentForce=0.0f;
			return;
		}

		// Example: accelerator 0.5 with MaxForce 200 gives a target force of 100.
		CurrentForce=axisAcc;
	}
	public void SetNowBracked(bool val)
	{
		isNowBracke=val;
		Debug.Log("SetNowBracked = "+val);
	}

	public void BrackePressed(bool val)
	{
		SetNowBracked(val);
		Debug.Log("Player: BrackePressed = "+val);
	}

	
	void UpdateBracke()
	{
		if (!isNowBracke)
			return;

		if (RigBodyAir)
		{
			// With brackeLerpSpeed 0.07, velocity loses roughly 7% per second of braking.
			RigBodyAir.velocity=Vector3.Lerp(RigBodyAir.velocity, Vector3.zero,Time.deltaTime*brackeLerpSpeed);
		}
		CurrentForce=0.0f;
		lerpedForce=Mathf.Lerp(lerpedForce,0.0f,Time.deltaTime*brackeLerpSpeed);
	}

	void UpdateDownForce()
	{
		if (!RigBodyAir)
				return;
		// Down force shrinks as speed or force grows. Example: MaxVelosity 10, speed 50, MaxForce
		// 200, force 100 gives 5*10/50*2 = 2. A zero speed or zero force makes the quotient
		// infinite, and the cap below brings it to 5.
		float downForce=maxDownForce*MaxVelosity/GetSpeed()*(MaxForce/CurrentForce);
		
		if (downForce==0.0f)
		{
			downForce=0.01f;
		}
		if (downForce>maxDownForce)
		{
			downForce=maxDownForce;
		}
		RigBodyAir.AddForce(Vector3.down*downForce);
	}

	void RotationRefresh()
	{
		if (!RigBodyAir)
		return;

		// The smoothed values are added to the current angles every physics step, so they act as
		// turn rates, not target angles.
		RigBodyAir.rotation=Quaternion.Euler (RigBodyAir.rotation.eulerAngles+new Vector3(correctedUpdown,rotLeftRightVal,rotZvalue));

	}

	void LerpRotationsUpdate()
	{
		// Roll follows a tenth of the steering input; yaw and pitch follow half. All three ease at
		// a rate of 1 per second.
		rotZvalue=Mathf.Lerp(rotZvalue, leftRightVal/10.0f, Time.deltaTime);

		rotUpDownVal=Mathf.Lerp (rotUpDownVal, upDownVal/2.0f, Time.deltaTime);
		rotLeftRightVal=Mathf.Lerp (rotLeftRightVal, leftRightVal/2.0f, Time.deltaTime);

	}

	void TiltOnRightLeft()
	{
		
		float tiltLerpSpeed=1.0f;

		Vector3 eul=new Vector3(0,0,0);
		eul=RigBodyAir.rotation.eulerAngles;
		if (isOnGround)
		{
		tmpRotLeftVal=Mathf.Lerp (tmpRotLeftVal, 0.0f, Time.deltaTime*tiltLerpSpeed);
		
		}
		else
		{
		tmpRotLeftVal=Mathf.Lerp (tmpRotLeftVal, rotLeftRightVal, Time.deltaTime*tiltLerpSpeed);
		}

		// Roll is set absolutely and replaces the Z added in RotationRefresh, which runs earlier
		// in the same step. Example: tmpRotLeftVal 0.1 gives -10 degrees. On the ground it eases
		// back to level.
		eul.z=-tmpRotLeftVal*100.0f;

		if (RigBodyAir)
		{
			RigBodyAir.rotation=Quaternion.Euler(eul);
		}
		
	}

	void CorrectMaxAngleUp()
	{

		if (!isOnGround)
		{
			// Airborne pitch beyond ±40 degrees is eased back toward level instead of being
			// clamped.
			if (getPitchDegrees ()<(-40.0f)  || getPitchDegrees ()>40.0f)
			{
				UpDownZero();
				return;
			}

		}
	}


	/// <summary>
	/// Wraps into (-180, 180]. Examples: 350 becomes -10, and -30 goes to 330 and back to -30.
	/// </summary>
	public float fixDegrees(float iVal) 
	{
		float d=iVal;
     while ( d < 0 ) { d += 360; }

  while ( d > 360 ) {  d -= 360; }

  if (d>180) d-=360;
		return d;
	}
	public float getPitchDegrees()
	{
		return fixDegrees(RigBodyAir.transform.eulerAngles.x);
	}

	void CorrectionUpDownOnFlyUpUpdate()
	{
		if (!RigBodyAir)
		return;

		// During the first 20 seconds and below speed 120, pitch eases to level and tmpUpDown
		// keeps its last value. Otherwise the smoothed pitch input passes through at a third.
		if (GetSpeed()<speedToAllowFly && timerOnInstanceSeconds<20)
		{
			UpDownZero();
		}
		else
		{
		tmpUpDown=rotUpDownVal;
		}
		correctedUpdown=tmpUpDown/3.0f;
	}

	void UpDownZero()
	{
		// LerpAngle takes the short way across 0/360, so 350 moves up toward 360, not down through
		// 180.
		lerpX=Mathf.LerpAngle(RigBodyAir.transform.localEulerAngles.x, 0.0f, Time.deltaTime);
		newUpdDown=RigBodyAir.transform.localEulerAngles;
		newUpdDown.x=lerpX;
		RigBodyAir.transform.localEulerAngles=newUpdDown;
	}

	void RefreshSpeedMeter()
	{

		float power=1.0f;
		float speed=0.0f;
		speed=GetSpeed();


		// Example: speed 5 with MaxVelosityRadar 10 gives 50 percent. Values above 100 are passed
		// on unchanged.
		power=speed/MaxVelosityRadar*100.0f;

		if (SpeedMeter.Instance)
		{
			SpeedMeter.Instance.SetPercent(power);
		}
	}
	public float GetSpeed()
	{
		return CurrentVelosity;
	}
	public bool IsOnAir()
	{
		return !isOnGround;
	}

	public void SetOnGround(bool val)
	{
		Debug.Log("Player on ground = "+val);
		// The opposite counter is zeroed at once, so the next physics step sees a fresh count.
		isOnGround=val;
		if(val)
		{
			TimerOnAirReset();
		}
		else
		{
			TimerOnGroundReset();
		}

		if (SndCtrl.Instance)
		{
			SndCtrl.Instance.WheelsContact();
		}
		 if (GamePlayWnd.Instance)
		 {
		 	GamePlayWnd.Instance.GearsButtonShow(isOnGround);
		 }
		 else
		 {
		 	Debug.LogError("AirBusCtrl SetOnGround: set GearsButtonShow error- GamePlayWnd.Instance == null");
		 }
	}
	void CheckEnableTrails()
	{
		bool isEnable=false;
		if (RigBodyAir.velocity.magnitude<SpeedOnEnableTrails)
		{
			isEnable=false;
		}
		else
		{
			isEnable=true;
		}
		
		EnableTrails(isEnable);
	}
	void EnableTrails(bool isEnable)
	{
		if (TrailLeft)
			TrailLeft.enabled=isEnable;
		if (TrailRight)
			TrailRight.enabled=isEnable;

	}

	float ConvertAxisAcceleratToForce(float axisAcc)
	{
		float result=0.0f;
		if (SndCtrl.Instance)
		{
			// Side effect: engine pitch tracks the raw accelerator value on every call.
			SndCtrl.Instance.EnginePitch(CalculatePitchEngine(axisAcc));
		}

		result=MaxForce*axisAcc;
		return result;
	}

	float CalculatePitchEngine(float accelValue)
	{
		float diff=EnginePitchTo-EnginePitchFrom;
		float topitch=0.0f;
		// Linear mapping: 0 gives 0.8, 0.5 gives 1.0 and 1 gives 1.2 with the default ends.
		topitch=accelValue*diff+EnginePitchFrom;

	return topitch;
	}

	public void SetLeftRightFromInput(float LRvalue)
	{
		// Steering and pitch share the same speed gate. Below it, the value decays to 0 at rate 1
		// instead of following input.
		if (GetSpeed()<speedToAllowLeftRight)
		{
			leftRightVal=Mathf.Lerp (leftRightVal, 0.0f, Time.deltaTime);
		}
		else
		{
		 leftRightVal=Mathf.Lerp (leftRightVal, LRvalue, Time.deltaTime*LeftRightsharper);
		}
	}

	public void SetUpDownFromInput(float UpDownValue)
	{
		if (GetSpeed()<speedToAllowLeftRight)
		{
			upDownVal=Mathf.Lerp (upDownVal, 0.0f, Time.deltaTime);
		}
		else
		{
			upDownVal=Mathf.Lerp (upDownVal, UpDownValue, Time.deltaTime*UpDownsharper);
		}
	}
	public void SetGears(bool isFwd)
	{
		isForward=isFwd;
	}

	void Awake()

	{
		Instance=this;
		StopAllCoroutines();
	}

	IEnumerator ReleaseBrackeAfterStart(float sec)
	{
		Debug.Log("ReleaseBrackeAfterStart "+sec+" sec" );
		 yield return new WaitForSeconds(sec);
		 SetNowBracked(false);
	}

	// Use this for initialization
	void Start () {
		lerpedForce=0.0f;
		CurrentForce=0.0f;
		// The plane starts braked; the coroutine below releases the brake after 2 seconds.
		BrackePressed(true);
		StartCoroutine(ReleaseBrackeAfterStart(2));
		StartCoroutine(TimerOnAirStart());
		StartCoroutine(TimerOnGroundStart());
		StartCoroutine(TimerOnInstanceStart());
		
		isCrashed=false;


		if (AccelerateListener.Instance)
		{
			AccelerateListener.Instance.Reset();
		}

		 if (GamePlayWnd.Instance)
		 {
			GamePlayWnd.Instance.GearsResetOnStartGame();
		 }
		 else
		 {
		 	Debug.LogError("AirBusCtrl: StartCant: reset gears UI: GamePlayWnd.Instance ");
		 }

		NavigatorRotator.Instance.SetTargetFrom(RigBodyAir.gameObject);
		LoadSpeedPreset();

		if (SndCtrl.Instance)
		{
			SndCtrl.Instance.EngineStart();
		}
		if (!RigBodyAir)
		{
			Debug.LogError("RigBodyAir == null");
		}
		
	}
	
	// Update is called once per frame
	void Update () {

		LerpedForceUpdate();
		LerpRotationsUpdate();
		CorrectMaxAngleUp();
		CheckEnableTrails();
		RefreshWheelsHiding();
		RefreshSpeedMeter();
		CorrectionUpDownOnFlyUpUpdate();
		UpdateBracke();
		DirectionLerpUpdate();

	}
	void FixedUpdate()
	{
				// forceStrong is set here but never read.
				if (isForward)
					{
						forceStrong= 1.0f;
					}
				else
					{
						forceStrong=0.5f;
					}
		if (!isNowBracke)
		{
		// directionMove is lerped between 1 and -1, so switching gear passes the thrust smoothly
		// through zero.
		RigBodyAir.AddRelativeForce(Vector3.forward*GetDirectionMove()*lerpedForce,ForceMode.Force);
		}
		RotationRefresh();
		AccelerationFixedUpdate();
		TiltOnRightLeft();
		// Speed is cached after thrust and rotation and before UpdateDownForce, which divides by
		// it.
		CurrentVelosity=RigBodyAir.velocity.magnitude;
		UpdateDownForce();
		// This runs after AccelerationFixedUpdate, so a correction made in this step is already
		// flagged and is not overwritten.
		SetForceToPlayer();
		UpdateWings();
		if (ISdebugSpeed && RigBodyAir)
		{
			Debug.Log ("speed of plain = "+CurrentVelosity);
		 }
	}

	bool isForward=true;
	float directionMove=1.0f;
	float forceStrong=1.0f;
	float GetDirectionMove()
	{

		return directionMove;
	}

	void DirectionLerpUpdate()
		{
		 if (isForward)
		{
			// Example: after a switch to reverse, directionMove moves from 1 toward -1, covering
			// 0.6*deltaTime of the gap each frame.
			directionMove=Mathf.Lerp (directionMove, 1.0f, Time.deltaTime*0.6f);
			          
		}
		else
		{
			directionMove=Mathf.Lerp (directionMove, -1.0f, Time.deltaTime*0.6f);  
		}
	}
}
