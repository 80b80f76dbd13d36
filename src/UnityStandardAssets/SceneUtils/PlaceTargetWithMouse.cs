using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {

        public GameObject setTargetOn;                          // The target object will be put as a child of this game object
        public float surfaceOffset = 1.5f;                      // Target rests on surface but with a slight offset


        private void Update()
        {
            if (!Input.GetMouseButtonDown(0))
                return;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (!Physics.Raycast(ray, out hit))
                return;

            // Pushes the target out along the surface normal; with an offset of 1.5 on a flat
            // floor it rests 1.5 units above the hit point.
            transform.position = hit.point + hit.normal * surfaceOffset;
            if (setTargetOn != null)
            {
                setTargetOn.SendMessage("SetTarget", transform);
            }
        }
    }
}
