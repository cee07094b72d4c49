using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayMusic : MonoBehaviour
{
	// Follow Clips
	public AudioClip Clip2;
	public AudioClip Clip3;

	// Use this for initialization
	IEnumerator Start()
	{
		// Initial Clip
		AudioSource audio = GetComponent<AudioSource>();
		audio.Play();

		// Wait until clip 1 is completed
		yield return new WaitForSeconds(audio.clip.length);

		// Play Cliip 2
		audio.clip = Clip2;
		audio.Play();

		// Wait until clip 2 is completed
		yield return new WaitForSeconds(audio.clip.length);

		// Play Cliip 3
		audio.clip = Clip3;
		audio.Play();
	}
}
