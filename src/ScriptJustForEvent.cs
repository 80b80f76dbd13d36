using UnityEngine;

/// <summary>
/// Logs the tutorial step every time the object is enabled, so re-enabling logs it again.
/// </summary>
public class ScriptJustForEvent : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
        GA_Manager.LogDesignEvent("Tutorial:Level3:Step3");
	}
	
}
