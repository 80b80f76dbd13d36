/*
 * When the object tagged as Penelope enters the trigger, this turns on an optional follow-up
 * object and disables its own collider so it fires only once. After 1.5 s it hides the carried bag
 * and shows the bag on the bed.
 */
using UnityEngine;

public class PenelopeThrowBag : MonoBehaviour {

    HintManager hint;

    [SerializeField]
    GameObject PenelopeBag;

    [SerializeField]
    GameObject BagOnBed;

    [SerializeField]
    GameObject mobilePhoneOnBed;

    [SerializeField]
    GameObject nextObj;

    [SerializeField]
    Animation_Controller npcAnimController;
    
    // Use this for initialization
	void Start ()
    {
        // Start requires an object tagged with Constant.TAG.HINT that carries a HintManager.
        hint = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();     
    }
	
    public void OnTriggerEnter(Collider collidingObj)
    {
        if (collidingObj.tag == Constant.TAG.Penelope)
        {
            if (nextObj != null)
                nextObj.SetActive(true);
            GetComponent<Collider>().enabled = false;
            Invoke("Throw", 1.5f);

        }
    }

    private void Throw()
    {
        PenelopeBag.SetActive(false);
        BagOnBed.SetActive(true);
    }


}
