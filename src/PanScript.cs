/*
 * Holds a serialized array of pan objects assigned in the Inspector.
 */
using UnityEngine;

public class PanScript : MonoBehaviour {

    [SerializeField]
    GameObject[] pans;


}
