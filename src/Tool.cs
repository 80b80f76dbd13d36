/*
 * A collectable item. Interact starts the collect animation, plays an optional pickup sound, adds
 * keyValue to the inventory, advances the hint and swaps the related particle for the target
 * particle. Collect lifts the object, moves it halfway toward the player, hides it and optionally
 * redirects the player's arrow. It then calls OnActionCompleted, which subclasses override along
 * with ActionOnTap.
 */
using UnityEngine;
using System.Collections;

public class Tool : Intractable {

    public AudioSource collectAudio;
    public GameObject relatedParticle;
    public GameObject targetParticle;
    public bool shouldArrowRedirect;
    public Transform ArrowNewTarget;
    // Use this for initialization
    protected override void Start () {
        base.Start();
    }
	
	public override void Interact()
    {
        StartCoroutine(Collect(gameObject));
        if (collectAudio)//only for Plant Pickup object
            collectAudio.Play();
        // The key is added at once, while the collect animation is still running, so inventory
        // checks see it before the object disappears.
        inventoryManager.AddKeyToInventory(keyValue);
        hintManager.UpdateHint();

        if (relatedParticle)
            relatedParticle.SetActive(false);

        if (targetParticle)
            targetParticle.SetActive(true);

    }

    public IEnumerator Collect(GameObject collectObj)
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.COLLECTION);
        float distance = Vector3.Distance(player.transform.position, collectObj.transform.position);
        // Example: with the player 4 units away, the target point lies 2 units from the object
        // along the line toward the player, which is the halfway point.
        Vector3 targetPoint = collectObj.transform.position + (player.transform.position - collectObj.transform.position).normalized * (distance * 0.5f);
        // The first 0.5 s tween lifts the object 0.5 units; the wait below matches its time, so
        // the second tween starts after it ends.
        iTween.MoveTo(collectObj, iTween.Hash("y", collectObj.transform.position.y + 0.5f, "time", 0.5f));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(collectObj, iTween.Hash("position", targetPoint, "time", 0.5f));
        // The code waits one second after a 0.5 s tween, so the object rests for 0.5 s at the
        // halfway point before it is hidden.
        yield return new WaitForSeconds(1.0f);  
            collectObj.SetActive(false);  
		if(shouldArrowRedirect && ArrowNewTarget!=null)
		{
			playerControler.myArrow.target = ArrowNewTarget;
        }
		// Runs last, after the object is hidden and the arrow has been redirected.
		OnActionCompleted ();
    }

    public virtual void ActionOnTap()
    {
    }

    public virtual void OnActionCompleted()
    {
    }

}
