using UnityEngine;

public class TelekenisisAnimation : MonoBehaviour
{
	private float m_rotationSpeed = 180;

	// Update is called once per frame
	void Update()
    {
		// Rotate the visualization
		float newRotationZ = transform.eulerAngles.z + m_rotationSpeed * Time.deltaTime;
		transform.eulerAngles = new Vector3(0, 0, newRotationZ);
	}
}
