using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Elevator : MonoBehaviour {
    private int RandElevator;
    public float time;
    private float timmer;
    public float Max_Elevators;
    public GameObject[] Elevators;
    string m_useButton;
	// Use this for initialization
	void Start () {
        GlobalControlScheme controlscheme = GameObject.FindGameObjectWithTag("GlobalControlScheme").GetComponent<GlobalControlScheme>();
        m_useButton = controlscheme.GetInputName(ControlNames.USE);
        timmer = Time.time;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerStay2D(Collider2D other)
    {
        RandElevator = (int)Random.Range(0.0F, Max_Elevators);
        if (other.gameObject.tag == "Elevator" && Input.GetButtonDown(m_useButton))
        {
            StartCoroutine(waitForElevator());
        }
    }
    IEnumerator waitForElevator()
    {
        GetComponent<PlayerController>().SetAllowInput(false);
        timmer = Time.time;
        while (Time.time - timmer < time)
        {
            
            yield return null;
        }
        transform.position = new Vector3(Elevators[RandElevator].transform.position.x, Elevators[RandElevator].transform.position.y, Elevators[RandElevator].transform.position.z);

        GetComponent<PlayerController>().SetAllowInput(true);
        yield return null;
    }
}
