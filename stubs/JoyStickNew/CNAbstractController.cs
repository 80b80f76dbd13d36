// Stand-in for the base of the CN Controls touch controls (vendored in src/JoyStickNew without it):
// captures a touch that begins on its screen area, feeds TweakControl while that finger stays down,
// resets when it lifts, and raises ControllerMovedEvent.
using System;
using UnityEngine;

namespace JoyStickNew
{
    public class CNAbstractController : MonoBehaviour
    {
        public Camera ParentCamera;
        /// <summary>The screen area that captures a touch, as fractions of the screen.</summary>
        public Vector2 TouchZoneMin;
        public Vector2 TouchZoneMax = new Vector2(1, 1);

        public Vector2 CurrentAxisValues { get; set; }
        public bool IsCurrentlyTweaking { get; set; }
        public event Action<Vector2, CNAbstractController> ControllerMovedEvent;
        public event Action<CNAbstractController> FingerLiftedEvent;

        int capturedFinger = -1;

        /// <summary>True while the captured finger is down, after feeding its position to TweakControl.</summary>
        protected bool TweakIfNeeded()
        {
            if (!IsCurrentlyTweaking) return false;
            foreach (Touch touch in Input.touches)
                if (touch.fingerId == capturedFinger && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                {
                    TweakControl(touch.position);
                    return true;
                }
            capturedFinger = -1;
            ResetControlState();
            return false;
        }

        protected bool IsTouchCaptured(out Touch capturedTouch)
        {
            foreach (Touch touch in Input.touches)
            {
                float x = touch.position.x / Screen.width, y = touch.position.y / Screen.height;
                if (touch.phase == TouchPhase.Began && x >= TouchZoneMin.x && x <= TouchZoneMax.x && y >= TouchZoneMin.y && y <= TouchZoneMax.y)
                {
                    capturedFinger = touch.fingerId;
                    IsCurrentlyTweaking = true;
                    capturedTouch = touch;
                    return true;
                }
            }
            capturedTouch = default(Touch);
            return false;
        }

        protected virtual void TweakControl(Vector2 touchPosition) { }

        protected virtual void ResetControlState()
        {
            IsCurrentlyTweaking = false;
            CurrentAxisValues = Vector2.zero;
            OnFingerLifted();
        }

        protected void OnControllerMoved(Vector2 input)
        {
            if (ControllerMovedEvent != null) ControllerMovedEvent(input, this);
        }

        protected void OnFingerLifted()
        {
            if (FingerLiftedEvent != null) FingerLiftedEvent(this);
        }
    }
}
