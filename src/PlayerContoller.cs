/*
 * Handles the player character's scene interactions. On mouse-up, a short tap in the middle half
 * of the screen is raycast onto the Interactable layer, and nearby collectables are interacted
 * with. Trigger volumes complete the level or advance hints. Public methods called by other
 * scripts show or hide props, fire animator triggers, and switch control between the joystick
 * controller and scripted actions. TakeSelfie and EndSelfieAction bracket a checkpoint action: the
 * first turns on auto control and sets the camera focus, and the second clears both through
 * EndCheckPointAction.
 */
using JoyStickNew;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

public class PlayerContoller : MonoBehaviour {

	[SerializeField]
	Animation_Controller anim_control;
	[SerializeField]
	DistractByToys distractBytoys;
	[SerializeField]
	GameObject sophieMobile;
	[SerializeField]
	GameObject penelopeMobile;
	[SerializeField]
	GameObject EnteranceCard;
	[SerializeField]
	GameObject MakeUp;
	[SerializeField]
	GameObject crowbar;
	[SerializeField]
	GameObject torch;
	[SerializeField]
	GameObject torchToThrow;

	public Controller3DExample controller_3D;
	public Arrow myArrow;
	public StunGun stunGun;
	public FreeLookCam lookcam;
	public GameObject myMesh;
	public bool ShouldCameraMovementStop;
	public bool toysThrown;
	ParticleSystem sp;
	[SerializeField]
	SoundManager soundmanager;
	[SerializeField]
	HintManager hintManager;
	public GameObject PlayerCam;

	Ray ray;
	RaycastHit hit;

	float minX;
	float maxX;
	float minY;
	float maxY;

	float cameraTiltMaxValue;
	Vector3 mouseDownPosition;

	// Use this for initialization
	void Start()
	{
		soundmanager = FindObjectOfType<SoundManager>();
		torch.SetActive(false);
		crowbar.SetActive(false);

		// Taps count only in the middle half of the screen width. On a 1920-pixel screen, x must
		// lie strictly between 480 and 1440. The bounds are computed once here.
		minX = Screen.width * 0.25f;
		maxX = Screen.width * 0.75f;
	}

	// use late updae;
	void LateUpdate()
	{
		// Copied every frame so that the static CCTV flag mirrors this player's field.
		CCTV.shouldStopCameraMovement = ShouldCameraMovementStop;

		if (Input.GetMouseButtonDown(0))
		{
			// The press position is stored so the release can tell a tap from a drag.
			mouseDownPosition = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0))
		{
			//comparing to check : holding + picking
			if ((Input.mousePosition - mouseDownPosition).magnitude < 5)
			{
				if (Input.mousePosition.x > minX && Input.mousePosition.x < maxX)
				{
					if (GameObject.FindGameObjectWithTag("MainCamera") != null)
					{
						ray = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
						// The ray reaches at most 50 units and hits only the Interactable layer.
						if (Physics.Raycast(ray, out hit, 50, LayerMask.GetMask("Interactable")))
						{
							Debug.DrawRay(Camera.main.transform.position, hit.point - GameObject.FindGameObjectWithTag("MainCamera").transform.position, Color.green, 5f);

							// The hit needs the COLLECTABLE tag and must be within 3 units of the
							// player. Its collider is then disabled so later raycasts cannot pick
							// it again.
							if (hit.collider.tag == Constant.TAG.COLLECTABLE && Vector3.Distance(this.gameObject.transform.position, hit.collider.gameObject.transform.position) < 3)
							{
								hit.collider.gameObject.GetComponent<Intractable>().Interact();
								hit.collider.gameObject.GetComponent<Collider>().enabled = false;
							}
						}
					}
				}
			}
		}
	}
	public void OnTriggerEnter(Collider collidingObj)
	{


		if (collidingObj.tag == Constant.TAG.LevelComplete)
		{
			// The trigger's collider is disabled first so the level completes only once for this
			// volume.
			collidingObj.GetComponent<Collider>().enabled = false;
			ShowCompleteLevel();
		}

		if (collidingObj.tag == Constant.TAG.HINTUPDATER)
		{
			collidingObj.GetComponent<Collider>().enabled = false;
			hintManager.UpdateHint();
		}



	}

	public void ShowCompleteLevel()
	{
		Debug.Log("Level Has been Completed.");

		FindObjectOfType<GameManager>().OnLevelComplete();

	}

	public void SetLookCamCheckPointTransform(Transform checkpointTransform)
	{
		lookcam.CameraFocusForCheckPoint = checkpointTransform;
	}

	public void RemoveLookCamCheckPointTransform()
	{
		lookcam.CameraFocusForCheckPoint = null;
	}

	public void ShowTorch()
	{
		torch.SetActive(true);
	}

	/// <summary>
	/// The held torch is swapped for the throwable one, which is unparented so it moves on its own.
	/// It then gets gravity, a world-space impulse of 5 up and 5 along z, and a spin of 8 about z.
	/// </summary>
	public void ThrowTorch()
	{
		torch.SetActive(false);
		torchToThrow.SetActive(true);
		torchToThrow.transform.parent = null;
		torchToThrow.GetComponent<Rigidbody>().useGravity = true;
		torchToThrow.GetComponent<Rigidbody>().AddForce(0, 5, 5f, ForceMode.Impulse);
		torchToThrow.GetComponent<Rigidbody>().AddTorque(0, 0, 8f, ForceMode.Impulse);
	}

	public void StartStunEffect()
	{
		// Aiming is blocked for 4 seconds after DistractByDogToys, until afterThrow clears
		// toysThrown.
		if (!toysThrown)
		{
			stunGun.TakeAim();
		}
	}

	public void DistractByDogToys()
	{
		stunGun.HideGun();
		controller_3D.isAutoControled = true;
		distractBytoys.DistractGuardsUsingToys(anim_control);
		toysThrown = true;
		Invoke("afterThrow", 4f);

	}

	void afterThrow()
	{
		toysThrown = false;
	}

	public void SitAndHide()
	{
		// Cancels any pending ResumeMovement invoke on controller_3D before the sit trigger fires.
		controller_3D.CancelInvoke("ResumeMovement");
		anim_control.SetTriggerOfAnimator(PLAYER_ANIMATION_TRIGGERS.Sit.ToString());
	}

	public void StandUp()
	{
		anim_control.SetTriggerOfAnimator(PLAYER_ANIMATION_TRIGGERS.StandUp.ToString());
	}

	public void ForceStandUp()
	{
		FindObjectOfType<HUD>().ForceStand();
	}

	/// <summary>
	/// This will be used when player comes near any level checkpoint.
	/// </summary>

	public void TakeSelfie(Transform camFocusPoint, Transform mySelfiePointPosition, bool shouldCCTVstop, bool withPenelopePhone = false)
	{

		if (withPenelopePhone)
		{
			penelopeMobile.SetActive(true);
		}
		else
		{
			sophieMobile.SetActive(true);
		}

		ShouldCameraMovementStop = shouldCCTVstop;
		controller_3D.isAutoControled = true;
		// Lerp with t = 1 returns the end value, so the player snaps exactly onto the selfie
		// point's position and rotation.
		transform.position = Vector3.Lerp(transform.position, mySelfiePointPosition.position, 1f);
		transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, mySelfiePointPosition.eulerAngles, 1f);
		lookcam.CameraFocusForCheckPoint = camFocusPoint;
		anim_control.SetTriggerOfAnimator(PLAYER_ANIMATION_TRIGGERS.TakeSelfie.ToString());

	}

	public void EndSelfieAction()
	{

		ShouldCameraMovementStop = false;
		EndCheckPointAction();
		sophieMobile.SetActive(false);
		penelopeMobile.SetActive(false);
	}

	/// <summary>
	/// Shared ending for checkpoint actions: it shows the arrow, returns joystick control and
	/// clears the camera focus. NPC_Controller.EnablePocketObj also calls it.
	/// </summary>
	public void EndCheckPointAction()
	{

		myArrow.gameObject.SetActive(true);
		controller_3D.isAutoControled = false;
		RemoveLookCamCheckPointTransform();
	}

	public void SetPlayerTrigger(string s)
	{
		anim_control.SetTriggerOfAnimator(s);
	}

	public void ShowEnteranceCard()
	{
		EnteranceCard.SetActive(true);
	}

	public void HideEnteranceCardWithTIme(int waitTime)
	{
		Invoke("HideEnteranceCard", waitTime);
	}

	public void ShowCrowBar()
	{
		crowbar.SetActive(true);
	}

	public void HideCrowBar()
	{
		crowbar.SetActive(false);
	}

	void HideEnteranceCard()
	{
		EnteranceCard.SetActive(false);
	}

	public void DoMakeUp()
	{
		anim_control.SetTriggerOfAnimator(PLAYER_ANIMATION_TRIGGERS.MakeUp.ToString());

	}

	void ShowMakeUp()
	{
		MakeUp.SetActive(true);
	}

	public void HideMakeUpWithTIme(int waitTime)
	{
		Invoke("HideMakeUp", waitTime);
	}

	void HideMakeUp()
	{
		MakeUp.SetActive(false);
	}

    public void ChangeDress()
    {
		anim_control.SetTriggerOfAnimator(PLAYER_ANIMATION_TRIGGERS.ChangeDress.ToString());
	}

	public void StopCameraTilt()
    {
		// The current maximum tilt is saved so that ResumeCameraTile can restore it after tilt is
		// clamped to 2.
		cameraTiltMaxValue = lookcam.m_TiltMax;
		lookcam.m_TiltMax = 2;
    }

	public void ResumeCameraTile()
    {
		lookcam.m_TiltMax = cameraTiltMaxValue;
    }

	public void PlayWalkSound()
    {
		// Footsteps play only while the game state is PLAY.
		if (FindObjectOfType<GameManager>().state == GameState.PLAY)
			soundmanager.PlaySound(SoundManager.SoundEfect.FOOTSTEP);
	}
}
