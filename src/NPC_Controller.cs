/*
 * Drives an NPC that patrols through its WayPointMovement component, chases a target once Alert is
 * called, and can be stunned and later brought back. Alert turns off patrol and starts the
 * chasePlayer coroutine. Every 0.2 seconds that coroutine steers the NavMeshAgent toward the
 * target until the target is caught, which fails the level, or the path grows longer than
 * escapeRange, which resumes patrol. Stunned saves the agent speed and animation state and zeroes
 * the speed. When ShouldPlayerRehabilate is set, NPC_Rehabilitation and then Rehabilitation_2
 * restore them after stunTime plus 4 seconds. A click while the NPC is neither alert nor stunned
 * fires the stun gun at it.
 */
using System.Collections;
using UnityEngine;

public class NPC_Controller : MonoBehaviour {

	//Properties visible in editor
	public float StoppingDistanceForPlayer = 2;
	public float distanceForPlayerCatch = 1.25f;
	public float escapeRange = 35;
	public bool ShouldPlayerRehabilate = true;

	[SerializeField]
	private WayPointMovement wayPointMovement;
	public NavMeshAgent NavAgent;
	public Animation_Controller npcAnimationController;
	public SoundManager soundMgr;
	public bool isAlert;
	public bool stunned;
	public LineOfSight lineOfSight;
	public GameObject PointForStunEffect;
	public GameObject PocketObject;
	public bool resetPlayer;
	ANIMATION_STATES NPC_rehabilate_State;
	float NPC_rehabilate_NavAgentSpeed;
	private GameObject Target; // this will be playerObject for obvious reasons
	public bool ShouldShowSpade;
	public GameObject Spade;
	Coroutine chaseRoutine;

	// Use this for initialization
	void Start()
	{
		if (ShouldShowSpade && Spade != null)
		{
			Spade.SetActive(true);
			// Animator layer 1 is set to full weight while the spade is shown and to zero when it
			// is hidden. If ShouldShowSpade is true but Spade is null, neither branch runs and the
			// layer keeps whatever weight it already has.
			npcAnimationController.animatorController.SetLayerWeight(1, 1);
		}
		else if (!ShouldShowSpade)
		{
			if (Spade != null)
				Spade.SetActive(false);
			npcAnimationController.animatorController.SetLayerWeight(1, 0);
		}

		// Replaces any wayPointMovement assigned in the inspector with the component on this
		// object.
		wayPointMovement = GetComponent<WayPointMovement>();
		soundMgr = FindObjectOfType<SoundManager>();
	}

	public void ForceMouseDownForTutorial()
	{
		OnMouseDown();
	}

	void OnMouseDown()
	{

		// A click does nothing while this NPC is chasing or already stunned.
		if (isAlert == false && stunned == false)
		{
			//if this is penelope then inform all NPCs
			if (this.tag == Constant.TAG.Penelope)
			{
				AlertAllGuards();
			}


			// Deactivates the line-of-sight object; Rehabilitation_2 reactivates it after
			// recovery.
			lineOfSight.gameObject.SetActive(false);
			FindObjectOfType<StunGun>().FireOnTarget(PointForStunEffect, this);

			// The drop is scheduled only while the pocket object still has a parent.
			// EnablePocketObj detaches it, so later clicks skip this step.
			if (PocketObject && PocketObject.transform.parent != null)
			{
				Invoke("EnablePocketObj", 3);
			}
		}
	}

	void AlertAllGuards()
	{
		GameObject[] allGuards = GameObject.FindGameObjectsWithTag(Constant.TAG.NPC);
		for (int i = 0; i < allGuards.Length; i++)
		{
			// Every object tagged NPC must carry an NPC_Controller, and the player is looked up
			// again for each guard. Alert ignores guards that are already alert or stunned.
			allGuards[i].GetComponent<NPC_Controller>().Alert(GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER));
		}
	}

	void EnablePocketObj()
	{
		if (resetPlayer)
		{
			FindObjectOfType<PlayerContoller>().EndCheckPointAction();
		}
		FindObjectOfType<HintManager>().UpdateHint();
		PocketObject.SetActive(true);
		PocketObject.transform.parent = null;
	}

	IEnumerator chasePlayer()
	{
		// move towards player
		while (isAlert && !stunned)
		{
			npcAnimationController.animatorController.SetLayerWeight(1, 0);
			// first check if the player is close or not, if yes chase him and restart its route if he is far from here.

			if (wayPointMovement.isDog)
			{

				npcAnimationController.animatorController.speed = 1.0f;
			}
			// A fixed chase speed of 3.5 replaces whatever speed the waypoints had set.
			NavAgent.speed = 3.5f;
			npcAnimationController.ChangeAnimationState(ANIMATION_STATES.RUN);

			if (NavAgent.enabled)
			{
				NavAgent.SetDestination(Target.transform.position);
			}

			// Escape is judged by the agent's remaining path length, not by straight-line
			// distance. With escapeRange 35, a 40-unit path ends the chase.
			if (NavAgent.isActiveAndEnabled && NavAgent.remainingDistance > escapeRange)
			{
				yield return new WaitForSeconds(0);
				onPlayerEscapeTheRange();
				break;
			}


			// Rotate in Direction of Target
			Vector3 lookPos = Target.transform.position - this.transform.position;
			lookPos.y = 0;
			var rotation = Quaternion.LookRotation(lookPos);
			// Slerp with t = deltaTime * 0.2 turns only a small share of the remaining angle per
			// tick. At 60 fps that is about 0.0033 of the angle every 0.2 seconds.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 0.2f);

			// Catching uses straight-line distance, with a default of 1.25 units. Clearing isAlert
			// lets the loop end after its next wait.
			if (Vector3.Distance(gameObject.transform.position, Target.transform.position) <= distanceForPlayerCatch)
			{
				/// player is dead....restart the game.
				isAlert = false;
				Debug.Log("You Caught.....");
				onLevelFailed();
			}

			yield return new WaitForSeconds(0.2f);
		}
		yield return new WaitForSeconds(0.2f);
	}

	public void StopChasing()
	{
		if (chaseRoutine != null)
			StopCoroutine(chaseRoutine);
	}

	/// <summary>
	/// Patrol resumes after a 2-second wait and line-of-sight scanning restarts. Setting the
	/// destination to the NPC's own position halts the agent.
	/// </summary>
	void onPlayerEscapeTheRange()
	{
		isAlert = false;
		Target = null;
		GetComponent<WayPointMovement>().enabled = true;
		GetComponent<WayPointMovement>().redowayPointsMovementWithWait(2f);
		lineOfSight.StartLookingForTarget();
		NavAgent.SetDestination(transform.position);

		if (ShouldShowSpade && Spade != null)
		{
			Spade.SetActive(true);
			npcAnimationController.animatorController.SetLayerWeight(1, 1);
		}

	}

	public void onLevelFailed()
	{
		FindObjectOfType<GameManager>().OnLevelFail();
	}

	public void Alert(GameObject pTarget)
	{
		/// if not already alert then chase the player!
		if (isAlert == false && stunned == false)
		{
			isAlert = true;
			Target = pTarget;

			GetComponent<WayPointMovement>().enabled = false;

			/// if you had some target then use the chasePlayer method and use the target.
			chaseRoutine = StartCoroutine(chasePlayer());
		}
	}

	public void Stunned(float stunTime)
	{
		wayPointMovement.isDeactive = true;
		// The speed and state are saved before being overwritten so that Rehabilitation_2 and
		// NPC_Rehabilitation can restore them.
		NPC_rehabilate_NavAgentSpeed = NavAgent.speed;
		NPC_rehabilate_State = npcAnimationController.Curr_State;
		NavAgent.speed = 0;
		stunned = true;
		npcAnimationController.ChangeAnimationState(ANIMATION_STATES.STUNN);

		if (ShouldPlayerRehabilate)
		{
			// Total downtime is stunTime plus 4 seconds; for example, stunTime 5 means the NPC
			// moves again 9 seconds after the stun. Without ShouldPlayerRehabilate, nothing here
			// clears stunned.
			Invoke("NPC_Rehabilitation", stunTime);
		}
	}

	void NPC_Rehabilitation()
	{
		npcAnimationController.SetTriggerOfAnimator(PLAYER_ANIMATION_TRIGGERS.StandUp.ToString());
		npcAnimationController.ChangeAnimationState(NPC_rehabilate_State);
		Invoke("Rehabilitation_2", 4f);
	}

	void Rehabilitation_2()
	{
		Debug.Log(NPC_rehabilate_State + " and " + npcAnimationController.Curr_State);
		lineOfSight.gameObject.SetActive(true);
		NavAgent.speed = NPC_rehabilate_NavAgentSpeed;
		stunned = false;
		wayPointMovement.isDeactive = false;
	}
}
