/*
 * A touchpad whose output keeps coasting after the finger lifts: each frame the axis values shrink
 * by SpeedDecay and are sent again, until their squared length falls to 0.001 or less.
 */
using UnityEngine;

namespace JoyStickNew
{
	public class CNThrowableTouchpad : CNTouchpad
	{

		[SerializeField]
		[HideInInspector]
		private float _speedDecay = 0.9f;

		public float SpeedDecay { get { return _speedDecay; } set { _speedDecay = value; } }

		protected override void ResetControlState () {
			IsCurrentlyTweaking = false;
			OnFingerLifted ();
		}

		protected override void Update () {
			base.Update ();
			if (CurrentAxisValues.sqrMagnitude <= 0.001f) {

				CurrentAxisValues = Vector2.zero;
			} else {

				CurrentAxisValues *= SpeedDecay;
				OnControllerMoved (CurrentAxisValues);
			}
		}

	}
}
