using UnityEngine;

/// <summary>
/// Throws a dog toy from the player's hand; the Toy lures the first guard it touches.
/// </summary>
public class DistractByToys : MonoBehaviour
{
    public GameObject toyPrefab;
    public Transform hand;

    public void DistractGuardsUsingToys(Animation_Controller anim_control)
    {
        anim_control.SetTriggerOfAnimator(PLAYER_ANIMATION_TRIGGERS.Throw.ToString());
        GameObject toy = Instantiate(toyPrefab);
        toy.transform.position = hand.position;
        toy.GetComponent<Rigidbody>().useGravity = true;
        toy.GetComponent<Rigidbody>().AddForce(transform.forward * 5f + Vector3.up * 5f, ForceMode.Impulse);
        toy.GetComponent<Rigidbody>().AddTorque(0, 0, 8f, ForceMode.Impulse);
    }
}
