using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Using an elevator trigger locks player input, waits time seconds, then moves this object to an
/// entry of Elevators.
/// </summary>
public class Elevator : MonoBehaviour {
    private int RandElevator;
    public float time;
    private float timmer;
    public float Max_Elevators;
    public GameObject[] Elevators;
    string m_useButton;
    // A press of "use" in a frame that had no physics step, kept for the next step
    bool m_usePending;
    // Whether a physics step has run since the last Update
    bool m_stepped;
	// Use this for initialization
	void Start () {
        GlobalControlScheme controlscheme = GameObject.FindGameObjectWithTag("GlobalControlScheme").GetComponent<GlobalControlScheme>();
        m_useButton = controlscheme.GetInputName(ControlNames.USE);
        timmer = Time.time;
    }
	
	// Update is called once per frame
	void Update () {
		// Keep a press for the next physics step when this frame had none
		m_usePending = !m_stepped && (m_usePending || Input.GetButtonDown(m_useButton));
		// This must follow the line above, so a kept press lasts only until the Update after a
		// physics step.
		m_stepped = false;
	}

    void FixedUpdate () {
        m_stepped = true;
    }

    void OnTriggerStay2D(Collider2D other)
    {
        RandElevator = (int)Random.Range(0.0F, Max_Elevators);
        if (other.gameObject.tag == "Elevator" && (Input.GetButtonDown(m_useButton) || m_usePending))
        {
            StartCoroutine(waitForElevator());
        }
    }
    IEnumerator waitForElevator()
    {
        GetComponent<PlayerController>().SetAllowInput(false);
        timmer = Time.time;
        // The wait is timed from the coroutine's start, so with time = 2, input stays off for
        // about two seconds.
        while (Time.time - timmer < time)
        {
            
            yield return null;
        }
        transform.position = new Vector3(Elevators[RandElevator].transform.position.x, Elevators[RandElevator].transform.position.y, Elevators[RandElevator].transform.position.z);

        GetComponent<PlayerController>().SetAllowInput(true);
        yield return null;
    }
}
