// Stand-in for the character controller of the CN Controls touch controls: moves its player by its
// joystick, relative to where the main camera looks, unless isAutoControled.
using UnityEngine;

namespace JoyStickNew
{
    public class Controller3DExample : MonoBehaviour
    {
        public CNAbstractController MovementJoystick;
        public float movementSpeed = 4f;
        public bool isAutoControled;

        void Update()
        {
            if (isAutoControled || MovementJoystick == null || Camera.main == null) return;
            Vector2 axis = MovementJoystick.CurrentAxisValues;
            if (axis.sqrMagnitude < 0.0001f) return;
            Vector3 forward = Camera.main.transform.forward, right = Camera.main.transform.right;
            forward.y = 0;
            right.y = 0;
            Vector3 move = right.normalized * axis.x + forward.normalized * axis.y;
            transform.position += move * (movementSpeed * Time.deltaTime);
            transform.rotation = Quaternion.LookRotation(move);
        }
    }
}
