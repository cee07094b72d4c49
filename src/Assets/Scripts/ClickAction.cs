using UnityEngine;
using UnityEngine.SceneManagement;

public class ClickAction : MonoBehaviour {

    //Stores the name of the control used to "use" objects"
    private string m_useButton;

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
	}

    void OnTriggerStay(Collider other)
    {

        //If mouse is on Start
        if (other.gameObject.tag == "Start")
        {
            if (Input.GetButtonDown(m_useButton) || Input.GetMouseButtonDown(0))
            {
                SceneManager.LoadScene(1); 

            }
        }
        //If mouse is on Quit
        if (other.gameObject.tag == "Quit")
        {
            if (Input.GetButtonDown(m_useButton) || Input.GetMouseButtonDown(0))
            {
                Application.Quit();
            }
        }

        //If mouse is on Credits
        if (other.gameObject.tag == "Credits")
        {
            if (Input.GetButtonDown(m_useButton) || Input.GetMouseButtonDown(0))
            {
                SceneManager.LoadScene(2);
            }
        }
    }
}
