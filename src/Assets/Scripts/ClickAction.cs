using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu input: while this object's trigger overlaps a Start, Quit or Credits object, a use press or
/// a left click acts on it.
/// </summary>
public class ClickAction : MonoBehaviour {

    //Stores the name of the control used to "use" objects"
    private string m_useButton;

    //A press of "use" in a frame that had no physics step, kept for the next step
    private bool m_usePending;

    //Whether a physics step has run since the last Update
    private bool m_stepped;

	void Start ()
    {

    }
	
	void Update ()
    {
        //If the control name has not been set
        if(m_useButton == null)
        {
            //Search for the control names object
            GlobalControlScheme controlscheme = GameObject.FindGameObjectWithTag("GlobalControlScheme").GetComponent<GlobalControlScheme>();

            //If it has been found
            if (controlscheme != null)
            {
                //Grab the name mapped out for the "use" command
                m_useButton = controlscheme.GetInputName(ControlNames.USE);
            }
        }

        //Keep a press for the next physics step when this frame had none
        m_usePending = !m_stepped && (m_usePending || Input.GetButtonDown(m_useButton) || Input.GetMouseButtonDown(0));
        // This must follow the line above, so a kept press lasts only until the Update after a
        // physics step.
        m_stepped = false;
	}

    void FixedUpdate()
    {
        m_stepped = true;
    }

    void OnTriggerStay(Collider other)
    {

        //If mouse is on Start
        if (other.gameObject.tag == "Start")
        {
            // This runs in the physics step, so m_usePending catches presses from frames that had
            // no step.
            if (Input.GetButtonDown(m_useButton) || Input.GetMouseButtonDown(0) || m_usePending)
            {
                // Scene indices follow the build settings order.
                SceneManager.LoadScene(1); 

            }
        }
        //If mouse is on Quit
        if (other.gameObject.tag == "Quit")
        {
            if (Input.GetButtonDown(m_useButton) || Input.GetMouseButtonDown(0) || m_usePending)
            {
                Application.Quit();
            }
        }

        //If mouse is on Credits
        if (other.gameObject.tag == "Credits")
        {
            if (Input.GetButtonDown(m_useButton) || Input.GetMouseButtonDown(0) || m_usePending)
            {
                SceneManager.LoadScene(2);
            }
        }
    }
}
