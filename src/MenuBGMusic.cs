using UnityEngine;

/// <summary>
/// Empty behaviour. It holds no state and does nothing each frame.
/// </summary>
public class MenuBGMusic : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
