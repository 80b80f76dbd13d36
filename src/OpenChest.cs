/*
 * Opens a chest on interaction: after the base interaction it reveals the key, enables the
 * animator to play the opening, hides any linked particles and turns off its collider so the chest
 * cannot be interacted with again.
 */
using UnityEngine;

public class OpenChest : Intractable {
 
    [SerializeField]
    Animator chestAnim;

    [SerializeField]
    GameObject relatedParticles;

    [SerializeField]
    GameObject key;

    public override void Interact()
    {
        base.Interact();
        key.SetActive(true);
        chestAnim.enabled = true;

        if (relatedParticles != null)
            relatedParticles.SetActive(false);

        GetComponent<Collider>().enabled = false;
    }
}
