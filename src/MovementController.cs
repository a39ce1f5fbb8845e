/*
 * Moves its GameObject every physics step toward a point or followed object, or along a fixed
 * direction, and turns it about Z to face a target or its own motion. FixedUpdate picks the mode
 * from the public flags, and bStop halts everything. Callers set goals with SetTarget or
 * SetDirection and may register a callback for arrival. Speed is a displacement added each fixed
 * step, not per second, and MoveToTarget brakes based on the peak speed reached since the target
 * changed.
 */
using UnityEngine;

public class MovementController : MonoBehaviour 
{
	public GameObject objFollowTarget = null;
	public GameObject objLookAtTarget = null;
	public Vector3 vecMoveTarget = Vector3.zero;
	public bool bMoveToTarget = false;
	public bool bMoveToDirection = false;
	public bool bFollowTarget = false;
	public bool bLookAtTarget = false;
	public bool bRotatetoDirection = false;

	public float fMaxSpeed = 10.0f;
	public float fAccelation = 10.0f;
	public float fRotateionSpeed = 1.0f;

	private Vector2 vecMoveAmount = new Vector2();
	private Vector2 vecMoveAccel = new Vector2();
	private float fPreviousMaxSpeed = 0;
	private float fPreviousAccelationDistance = 0;

	public bool bStop = true;

	public bool bXAxis = true;
	public bool bYAxis = true;

	/// <summary>
	/// Starts at a far-off point, so the first MoveToTarget call with any other target takes the
	/// new-target path.
	/// </summary>
	private Vector3 vecPreviousTarget = new Vector3(999,999,999);
	private Vector3 vecDirection = new Vector3();
	
	private float fCloseDist = 10.0f;
	private float fStopDist = 1.0f;

	private OnCompleteCommand OnCallBack = null;

	// Use this for initialization
	void Start () 
	{
		if (null != objFollowTarget)
		{
			vecMoveTarget = objFollowTarget.transform.position;
		}
	}

	public void SetTarget(Vector3 vecTarget)
		{ vecMoveTarget = vecTarget; }
	public void SetTarget(GameObject objTarget)
	{
		if (null == objTarget)
			{ return; }

		objFollowTarget = objTarget;
	}

	public void SetDirection(Vector3 vecTarget)
	{
		// A vector of length exactly 1 is used as the direction; any other vector is treated as a
		// world point, and the direction is taken from this object toward it.
		if (vecTarget.magnitude == 1.0f)
		{
			vecDirection = vecTarget;
		}
		else
		{
			vecDirection = (vecTarget - this.gameObject.transform.position).normalized;
		}
	}

	public void SetCallback(OnCompleteCommand onCmd)
	{
		if (null == onCmd)
			{ return; }
		OnCallBack = onCmd;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void FixedUpdate()
	{
		if (bStop) { return; }

		if (bMoveToTarget)
		{
			if (bFollowTarget)
			{
				vecMoveTarget = objFollowTarget.transform.position;
			}
			MoveToTarget (vecMoveTarget);
		}
		else if (bMoveToDirection)
		{
			MoveToDirection(vecDirection);
		}

		
		if (bLookAtTarget && (null != objLookAtTarget))
		{
			LookAtTarget(objLookAtTarget.transform.position);
		}
		else if (bRotatetoDirection)
		{
			RotateObject(vecMoveAmount);
		}
	}
	
	void MoveToTarget(Vector3 vecTarget)
	{
		// With one axis locked, the target's coordinate on that axis is replaced by this object's
		// own, so motion stays on the free axis; with both locked nothing moves.
		if (bXAxis && (!bYAxis))
		{
			vecTarget.y = this.gameObject.transform.position.y;
		}
		else if ((!bXAxis) && (bYAxis))
		{
			vecTarget.x = this.gameObject.transform.position.x;
		}
		else if ((!bXAxis) && (!bYAxis))
		{ 
			return; 
		}

		// A new target restarts the braking peak from the current speed, which keeps its size but is
		// turned to face the new target.
		if (vecPreviousTarget != vecTarget)
		{
			fPreviousMaxSpeed = vecMoveAmount.magnitude;
			fPreviousAccelationDistance = 0;
			vecPreviousTarget = vecTarget;
			vecDirection = (vecTarget - this.gameObject.transform.position);
			vecMoveAmount = vecDirection.normalized * vecMoveAmount.magnitude;
		}

		Debug.DrawRay(this.gameObject.transform.position, vecDirection.normalized * 30, Color.blue);

		float fDist = Vector3.Distance (vecTarget, gameObject.transform.position);
		if (fDist <= fStopDist)
		{
			// A followed target keeps the mover active, so while the target stays within fStopDist
			// the state is reset and the callback runs again on every fixed step.
			if (!bFollowTarget)
			{
				bMoveToTarget = false;
			}
			vecMoveAmount = Vector2.zero;
			// With the direction zeroed, the acceleration computed below is zero too, so the
			// object holds its place this step.
			vecDirection = Vector2.zero;
			fPreviousMaxSpeed = 0;
			fPreviousAccelationDistance = 0;
			if (null != OnCallBack)
			{
				OnCallBack();
			}
		}

		if (fAccelation != 0)
		{
			vecMoveAccel = vecDirection.normalized * fAccelation * Time.fixedDeltaTime;

			// Braking distance v²/2a from the peak speed: with fAccelation 10 and a 0.02 s step,
			// each step adds 0.2, so a peak of 2 gives 4 / 0.4 = 10 units, and inside that
			// distance the object slows down.
			float fAccelDist = (fPreviousMaxSpeed * fPreviousMaxSpeed)/(2*vecMoveAccel.magnitude);
			if (fDist <= fAccelDist)
			{
				vecMoveAmount -= vecMoveAccel;
			}
			else
			{
				vecMoveAmount += vecMoveAccel;
			}
			if (vecMoveAmount.magnitude > fMaxSpeed)
			{
				vecMoveAmount = vecDirection.normalized * fMaxSpeed;
			}
			
			//fPreviousMaxSpeed
			if (vecMoveAmount.magnitude > fPreviousMaxSpeed)
			{
			 	fPreviousMaxSpeed = vecMoveAmount.magnitude;
			}
			else if (vecMoveAmount.magnitude < 0.1f)
			{
				// Near standstill the peak is dropped, so the braking distance shrinks to zero and
				// the next step accelerates again.
				fPreviousMaxSpeed = 0;
			}
		}
		else
		{
			vecMoveAmount = vecDirection.normalized * fMaxSpeed;
		}


		this.gameObject.transform.Translate(vecMoveAmount, Space.World);
	}
	void MoveToDirection(Vector2 a_vecDirection)
	{
		if (fAccelation != 0)
		{
			vecMoveAccel = a_vecDirection.normalized * fAccelation * Time.fixedDeltaTime;
			vecMoveAmount += vecMoveAccel;
			if (vecMoveAmount.magnitude > fMaxSpeed)
			{
				vecMoveAmount = a_vecDirection.normalized * fMaxSpeed;
			}
		}
		else
		{
			vecMoveAmount = a_vecDirection.normalized * fMaxSpeed;
		}

		// Axis locks are applied after the speed cap, so a diagonal direction moves more slowly
		// along the remaining axis.
		if (!bXAxis)
		{
			vecMoveAmount.x = 0;
		}
		if (!bYAxis)
		{
			vecMoveAmount.y = 0;
		}
		this.gameObject.transform.Translate(vecMoveAmount, Space.World);
	}

	void RotateObject(Vector3 a_vecMoveAmount)
	{
		float fSign = Mathf.Sign(a_vecMoveAmount.x);
		// Angle from straight down, signed by horizontal motion; for example, moving right gives
		// +90 degrees about Z.
		float finalAngle = fSign * Vector3.Angle(a_vecMoveAmount, Vector3.down);
		Vector3 vecRotation = new Vector3(0, 0, finalAngle);
		Quaternion quart = Quaternion.Euler(vecRotation);
		// Eases only part of the way each step, by fixedDeltaTime times fRotateionSpeed, for
		// example 0.02 at speed 1.
		gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, quart, (Time.fixedDeltaTime * fRotateionSpeed));
	}

	void LookAtTarget(Vector3 vecTargetPos)
	{
		float fSign = Mathf.Sign(vecTargetPos.x - this.gameObject.transform.position.x);
		float finalAngle = fSign * Vector3.Angle((vecTargetPos - this.gameObject.transform.position), Vector3.down);
		Vector3 vecRotation = new Vector3(0, 0, finalAngle);
		Quaternion quart = Quaternion.Euler(vecRotation);
		gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, quart, (Time.fixedDeltaTime * fRotateionSpeed));
	}
}
