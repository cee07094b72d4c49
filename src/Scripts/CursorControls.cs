/*
 * Moves a cursor within a radius of its parent from two input axes, whose names come from the
 * global control scheme in Start. While this object's trigger overlaps something tagged
 * Interactable, it marks that object interactable, and it clears the mark when the overlap ends.
 */
using UnityEngine;

/// <summary>
/// <c>CursorControls</c> handles right stick movement.
/// </summary>
public class CursorControls : MonoBehaviour
{
	public Transform m_cursor;
	public float m_speed;
	public float m_radius;
	private string m_rightStickHorizontal;
	private string m_rightStickVertical;


	/*----------------------------------------------------------
	 *---------------------- GAMEOBJECT RELATED ----------------
	 *----------------------------------------------------------*/


	void Start()
    {
		GlobalControlScheme globalControlScheme = GameObject.FindGameObjectWithTag("GlobalControlScheme").GetComponent<GlobalControlScheme>();

		m_rightStickHorizontal = globalControlScheme.GetInputName(ControlNames.CURSORH);
		m_rightStickVertical = globalControlScheme.GetInputName(ControlNames.CURSORV);
	}

	// Update is called once per frame
	void Update()
	{
		/* Global Radius Cursor */
		float localX = m_cursor.localPosition.x + Input.GetAxis(m_rightStickHorizontal) * m_speed * Time.deltaTime;
		float localY = m_cursor.localPosition.y + Input.GetAxis(m_rightStickVertical) * m_speed * Time.deltaTime;
		// Clamping the whole vector keeps the cursor inside a circle, not a square. For example,
		// with radius 5, local (4, 4), length about 5.66, becomes about (3.54, 3.54). Any z offset
		// also counts toward the length.
		m_cursor.localPosition = Vector3.ClampMagnitude(new Vector3(localX, localY, m_cursor.localPosition.z), m_radius);
	}

	// If cursor is on top of an interactable, track that
	private void OnTriggerStay2D(Collider2D collision)
    {
		// Using Stay rather than Enter sets the flag again on each physics step while the overlap
		// lasts.
		if (collision.gameObject.CompareTag("Interactable"))
        {
			AbstractInteractableObject interactable = collision.GetComponent<AbstractInteractableObject>();
			interactable.SetInteractable(true);
        }
    }

	// And no longer, remove it
	private void OnTriggerExit2D(Collider2D collision)
	{
		if (collision.gameObject.CompareTag("Interactable"))
		{
			AbstractInteractableObject interactable = collision.GetComponent<AbstractInteractableObject>();
			interactable.SetInteractable(false);
		}
	}
}
