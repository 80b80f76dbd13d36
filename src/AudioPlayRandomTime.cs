/*
 * Replays a sound at random intervals in [minDuration, maxDuration] seconds while enable is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioPlayRandomTime : MonoBehaviour
{
    public AudioSource sounds;
    public bool enable;
    public float minDuration;
    public float maxDuration;
    void Start()
    {
        StartCoroutine(PlayAudio());
    }

    IEnumerator PlayAudio()
    {
        yield return new WaitForEndOfFrame();
        // enable is read only before each wait, so clearing it mid-wait still allows one more
        // play.
        while (enable)
        {
            yield return new WaitForSeconds(Random.Range(minDuration, maxDuration));
            sounds.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
