using UnityEngine;

public class MainCameraFollowPlayer : MonoBehaviour
{
	
	Transform m_player;

	Camera m_camera;

	//Movement speed of the camera
	public float m_followSpeed;

	// Use this for initialization
	void Start ()
	{
		m_camera = GetComponent<Camera>();	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(m_player == null)
		{
			m_player = GameObject.FindGameObjectWithTag("Player").transform;
		}
		//Calculate the visible height and width of the camera
		float cameraHeight = m_camera.orthographicSize;
		float cameraWidth = cameraHeight * m_camera.aspect;

		//Move towards the player at a set speed
		Vector3 desiredCamPos = new Vector3(m_player.position.x, m_player.position.y,transform.position.z);

		float howFarToMove = m_followSpeed * Time.deltaTime;
		transform.position = Vector3.MoveTowards( transform.position, desiredCamPos, howFarToMove );
	}
}
