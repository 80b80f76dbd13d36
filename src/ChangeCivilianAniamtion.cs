/*
 * Fires the animator's SetFree trigger every time this object is enabled.
 */
using UnityEngine;

public class ChangeCivilianAniamtion : MonoBehaviour
{
   [SerializeField]
    private Animator myAnim;
    private void OnEnable()
    {
        myAnim.SetTrigger("SetFree");
    }
   
}
