/*
 * Blinks a beeper object in 0.3-second steps for about maxTime seconds, then leaves it off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Beeper : MonoBehaviour
{
	public GameObject beeper;
	public int maxTime=60;
	IEnumerator BeeperCoroutine()
	{
		int i=0;
		// maxTime 60 gives 200 steps of 0.3 s, and the beeper is off on every third step.
		while(i<(maxTime/0.3f))
		{
			if (i % 3 == 0)
			{
				if(beeper)				
					beeper.SetActive (false);
			}
			else
			{
				if(beeper)				
					beeper.SetActive (true);
			}
			yield return new WaitForSeconds (0.3f);
			i++;
		}
		if(beeper)				
			beeper.SetActive (false);

	}
	void Start ()
	{
		if (beeper)
			StartCoroutine (BeeperCoroutine ());
	}
}
