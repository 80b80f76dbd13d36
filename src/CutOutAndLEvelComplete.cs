/*
 * Trigger that ends the level on player entry. It hides the object tagged EvacationTruck, swaps
 * the cutout objects, advances the hint if one was found, hides the player mesh and asks the
 * player to show level completion after 3 seconds.
 */
using UnityEngine;

public class CutOutAndLEvelComplete : MonoBehaviour
{
    public GameObject CutOutShow;
    public GameObject CutOutHide;
    protected HintManager hint;
    // Use this for initialization
    void Start()
    {
        hint = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public virtual void OnTriggerEnter(Collider collidingObj)
    {
        if (collidingObj.tag == Constant.TAG.PLAYER)
        {
            GameObject.FindGameObjectWithTag("EvacationTruck").SetActive(false);
            CutOutShow.SetActive(true);
            CutOutHide.SetActive(false);
            if(hint!=null)
            {
                hint.UpdateHint();
            }
            collidingObj.GetComponent<PlayerContoller>().myMesh.SetActive(false);
            collidingObj.GetComponent<PlayerContoller>().Invoke("ShowCompleteLevel", 3f);
            // Disabling the collider keeps the sequence from running twice.
            GetComponent<Collider>().enabled = false;

        }
    }
}
