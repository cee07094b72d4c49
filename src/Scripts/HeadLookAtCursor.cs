using UnityEngine;

public class HeadLookAtCursor : MonoBehaviour
{
	// Reference to the cursor object to look at it
	public Transform m_cursor;
	private SpriteRenderer m_renderer;

    // Start is called before the first frame update
    void Start()
    {
		// Renderer
		m_renderer = GetComponent<SpriteRenderer>();
    }

    // LateUpdate is called once per frame
    void LateUpdate()
    {
		FlipHeadIfNeeded();

		// Rotate head to track cursor
		Quaternion lookAtCursor = Quaternion.LookRotation(m_cursor.position - transform.position);
		float newRotationZ = (m_renderer.flipX) ? -lookAtCursor.eulerAngles.x : lookAtCursor.eulerAngles.x;
		transform.eulerAngles = new Vector3(0, 0, newRotationZ);
    }

	/*
	 * If the cursor's x is to the right of the player's x, face right; if it is to the left, face left
	 */
	private void FlipHeadIfNeeded()
    {
		if (m_cursor.position.x - transform.parent.position.x > 0)
        {
        m_renderer.flipX = true;
        }
        else if (m_cursor.position.x - transform.parent.position.x < 0)
        {
		m_renderer.flipX = false;
        }
    }
}
