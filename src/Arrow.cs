using UnityEngine;

/// <summary>
/// Points at its target, staying level unless shouldFollowInYAxis.
/// </summary>
public class Arrow : MonoBehaviour
{
    public Transform target;
    public bool shouldFollowInYAxis;

    void LateUpdate()
    {
        if (target == null)
            return;
        Vector3 direction = target.position - transform.position;
        if (!shouldFollowInYAxis)
            direction.y = 0;
        transform.rotation = Quaternion.LookRotation(direction);
    }
}
