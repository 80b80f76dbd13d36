// Stand-in for the free-look camera rig of Unity's standard assets, with this project's
// CameraFocusForCheckPoint: it follows its target, turns by its touchpad, keeps the tilt within
// m_TiltMax (and m_TiltMin below), and faces CameraFocusForCheckPoint while that is set.
using JoyStickNew;
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public class FreeLookCam : MonoBehaviour
    {
        public Transform m_Target;
        public CNAbstractController touchpad;
        public float m_TurnSpeed = 3f;
        public float m_LookAngle;
        public float m_TiltAngle;
        public float m_TiltMax = 75f;
        public float m_TiltMin = 45f;
        public Transform CameraFocusForCheckPoint;

        void Start()
        {
            if (touchpad != null)
                touchpad.ControllerMovedEvent += Turn;
        }

        void Turn(Vector2 delta, CNAbstractController controller)
        {
            m_LookAngle += delta.x * m_TurnSpeed;
            m_TiltAngle -= delta.y * m_TurnSpeed;
        }

        void LateUpdate()
        {
            if (m_Target != null)
                transform.position = m_Target.position;
            m_TiltAngle = Mathf.Clamp(m_TiltAngle, -m_TiltMin, m_TiltMax);
            if (CameraFocusForCheckPoint != null)
                transform.rotation = Quaternion.LookRotation(CameraFocusForCheckPoint.position - transform.position);
            else
                transform.rotation = Quaternion.Euler(m_TiltAngle, m_LookAngle, 0);
        }
    }
}
