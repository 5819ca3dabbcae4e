/*
 * On start, plays one randomly chosen clip through snd after one second.
 */
using UnityEngine;
using System.Collections;

public class RandomSound : MonoBehaviour {

    public AudioSource snd;
    public AudioClip[] sounds;

    // Use this for initialization
    void Start () {
        StartCoroutine("Play");
    }
	
	IEnumerator Play () {
        // The integer upper bound is exclusive, so the chosen index always falls inside the array.
        snd.clip = sounds[Random.Range(0, sounds.Length)];
    
        yield return new WaitForSeconds(1);
        snd.Play();
    }
}
