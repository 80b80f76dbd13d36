/*
 * A touchpad controller that reports finger movement as the world-space change between frames,
 * found through ParentCamera. When TweakIfNeeded returns false and a touch is captured, Update
 * only records that touch's position; TweakControl sends the change since PreviousPosition, then
 * stores the new position as the base for the next frame.
 */
using UnityEngine;

namespace JoyStickNew
{
	public class CNTouchpad : CNAbstractController
	{

		//This is used to make sure that the touchpad doesn't output more than unit vector each frame
		[HideInInspector][SerializeField]
		private bool _isAlwaysNormalized = true;

		public bool IsAlwaysNormalized { get { return _isAlwaysNormalized; } set { _isAlwaysNormalized = value; } }

		public Vector3 PreviousPosition { get;  set; }
	
		protected virtual void Update()
		{

			if (!TweakIfNeeded ()) {

				Touch rTouch;

				if (!IsTouchCaptured (out rTouch))
					return;

				var rTouchPos = rTouch.position;

				PreviousPosition = ParentCamera.ScreenToWorldPoint (rTouchPos);

			}
				
		}

		protected override void TweakControl (Vector2 touchPosition)
		{


			Vector3 rCurrPos = ParentCamera.ScreenToWorldPoint (touchPosition);

			Vector3 rDeltaPos = rCurrPos - PreviousPosition;

			if (IsAlwaysNormalized) {

				// A drag of (3,4,0) world units becomes (0.6,0.8,0).
				rDeltaPos.Normalize ();

			}
				
			CurrentAxisValues = rDeltaPos;

 			OnControllerMoved (rDeltaPos);
				
			PreviousPosition = rCurrPos;
			
		}

	}

}
