using UnityEngine;

public class DocSounds : MonoBehaviour {

    //References to audio clips
    public AudioClip m_callToGary;
    public AudioClip m_footStep;
    public AudioClip m_scream;
    public AudioClip m_hit;

    //Reference to the AudioSource component
    private AudioSource m_source;

	void Start ()
    {
        m_source = GetComponent<AudioSource>();
	}

    //Plays the call to Gary sound
    public void CallToGary()
    {
        m_source.PlayOneShot(m_callToGary);
    }

    //Plays the footstep sound
    public void FootStep()
    {
        //Volume of a footstep is a random offset
        float volume = Random.Range(0.01f, 0.02f);
        m_source.PlayOneShot(m_footStep, volume);
    }

    //Plays the screaming sound
    public void Scream()
    {
        m_source.PlayOneShot(m_scream);
    }

    //Plays the hit sound
    public void Hit()
    {
        m_source.PlayOneShot(m_hit);
    }


}
