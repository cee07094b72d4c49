using UnityEngine;
using UnityEngine.SceneManagement;

public class pause : MonoBehaviour
{
   // Global Paused
	bool thisPauseGame = false;
	private string m_useButton;
	private string m_startButton;
	private string m_r1Button;

	private void Start()
    {
		// Control Scheme Handler
		GlobalControlScheme globalControlScheme = GameObject.FindGameObjectWithTag("GlobalControlScheme").GetComponent<GlobalControlScheme>();

		m_useButton = globalControlScheme.GetInputName(ControlNames.USE);
		m_startButton = globalControlScheme.GetInputName(ControlNames.START);
		m_r1Button = globalControlScheme.GetInputName(ControlNames.TELEKENISIS);
	}

	// Update is called once per frame
	void Update()
	{ //start button pause and unpause   

		// Held rather than pressed, so the game stays paused while start is down, and releasing it
		// does not unpause.
		if(Input.GetButton(m_startButton))
        {//if start is being hit regardless of time scale.
			thisPauseGame = true;
		}

        else if(thisPauseGame == true)
		{//if the game is paused.
			//right bumper unpauses game regardless of time scale.
			if(Input.GetButtonDown(m_r1Button))
			{
				thisPauseGame = false;
			}

			//use button back to main menu regardless of time scale.
			if(Input.GetButtonDown(m_useButton))
			{
				thisPauseGame = false;
				// Time.timeScale carries over into the loaded scene, so it is set back to 1 before
				// loading scene 0.
				ScaleTime();
				SceneManager.LoadScene(0);
			}
		}
        else
        {
			return;
        }
		ScaleTime();
	}

	void OnGUI()
	{
		if(thisPauseGame == true)
		{
			GUI.Box(new Rect(10, 0, 170,50), "Resume Game = Right bumper.");
			GUI.Box(new Rect(10, 100, 170,50), "Main Menu = A");
		}
		else
        {
			return;
        }

	}

	void ScaleTime()
	{
		if(thisPauseGame == true)
		{
		// At zero, FixedUpdate stops but Update still runs, so this script keeps reading input
		// while paused.
		Time.timeScale = 0;
		}
		else
		Time.timeScale = 1;

	}
}
