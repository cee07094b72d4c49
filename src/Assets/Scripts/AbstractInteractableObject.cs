using UnityEngine;

public abstract class AbstractInteractableObject : MonoBehaviour
{
	public float m_followSpeed;
	public float m_maxVelocity;

	public Sprite m_defaultSprite;
	public Sprite m_glowingSprite;

	public Transform m_telekenisisEffect;

	private bool m_interactable;
	private bool m_held;
	private bool m_isMoving;

	private static float m_glowDistance = 10;

	private Rigidbody2D m_rigidbody;
	private Transform m_player;

	private SpriteRenderer m_renderer;

	// Control Scheme Stuff
	private string m_telekenisisButton;

    // Start is called before the first frame update
	private void Start()
    {
		// Initialize
		m_interactable = false;

		// Acquire Components
		SuperAcquireComponents();

		// Initialize Properties
		SuperInitializeProperties();
		InitializeProperties();
		AcquireComponents();
		IgnoreCollisionsWithPlayer();
    }

    // FixedUpdate is called once per physics step
    private void FixedUpdate()
    {
		// Clamp Velocity
		m_rigidbody.velocity = Vector2.ClampMagnitude(m_rigidbody.velocity, m_maxVelocity);

		// If player is in range, has cursor on object and is pressing the action button
		if (IsInteractable() && !IsHeld() && Input.GetButton(m_telekenisisButton))
		{
			// Remove gravity
			m_rigidbody.gravityScale = 0;
			// Set the object as held
			SetHeld(true);

			// Make sound
			AudioSource audio = GetComponent<AudioSource>();
			audio.Play();

			// Deploy effect
			m_telekenisisEffect.gameObject.SetActive(true);
		}

		if (IsHeld())
        {
			// If the object is heald but you aren't holding the action button, release it
			if (!Input.GetButton(m_telekenisisButton))
			{
				// Reset gravity
				m_rigidbody.gravityScale = 1;
				// Remove held state
				SetHeld(false);

				// Remove effect
				m_telekenisisEffect.gameObject.SetActive(false);
			}
			else
			{
				// Move towards the cursor
				MoveTowardsCursor();
			}
		}

		SetSprite();

		// Check if is moving
		if (m_rigidbody.velocity.magnitude > 0.1f)
		{
			m_isMoving = true;
		}
		else
		{
			m_isMoving = false;
		}
    }

	// Interactables don't collide with the player
	private void IgnoreCollisionsWithPlayer()
    {
		// Player Collider
		GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
		CapsuleCollider2D playerCollider = playerObject.GetComponent<CapsuleCollider2D>();

		// Object Collider
		BoxCollider2D objectCollider = GetComponent<BoxCollider2D>();

		Physics2D.IgnoreCollision(playerCollider, objectCollider);
	}

	/*----------------------------------------------------------
	 *---------------------- GETTERS/SETTERS -------------------
	 *----------------------------------------------------------*/

	public bool IsInteractable()
    {
		return m_interactable;
    }

	public void SetInteractable(bool b)
    {
		m_interactable = b;
    }

	public bool IsHeld()
    {
		return m_held;
    }

	public void SetHeld(bool b)
    {
		m_held = b;
    }

	/*----------------------------------------------------------
	 *---------------------- ABSTRACT METHODS ------------------
	 *----------------------------------------------------------*/

	public abstract void InitializeProperties();

	public abstract void AcquireComponents();

	/*----------------------------------------------------------
	 *---------------------- ACCESSORS/MUTATORS ----------------
	 *----------------------------------------------------------*/
	private void SuperAcquireComponents()
    {
		// Rigidbody
		m_rigidbody = GetComponent<Rigidbody2D>();

		if (m_rigidbody == null)
        {
			Debug.LogError("ERROR: All Interactables must have a Rigidbody2D component");
        }

		// Renderer
		m_renderer = GetComponent<SpriteRenderer>();
    }


	/*----------------------------------------------------------
	 *---------------------- HELPERS ---------------------------
	 *----------------------------------------------------------*/
	private void MoveTowardsCursor()
    {
		Transform cursorTransform = GameObject.FindGameObjectWithTag("PlayerCursor").transform;

		m_rigidbody.velocity = (cursorTransform.position - transform.position) * m_followSpeed * Time.deltaTime;
    }

	/*
	 * Needed by the fire extinguisher to be able to work properly
	 */
	public Rigidbody2D GetRigidbody()
    {
		return m_rigidbody;
    }


	public void SuperInitializeProperties()
    {
		// Find the global control scheme
		GlobalControlScheme globalControlScheme = GameObject.FindGameObjectWithTag("GlobalControlScheme").GetComponent<GlobalControlScheme>();
		m_telekenisisButton = globalControlScheme.GetInputName(ControlNames.TELEKENISIS);

	}

	private void SetSprite()
    {
		// If the object is being held, set it to default
		if (IsHeld()) {

			m_renderer.sprite = m_defaultSprite;
		}

		// Otherwise, check to see if it's close to the player
		else
        {
			// Find the player transform if we haven't already done so
			if (m_player == null)
			{
				m_player = GameObject.FindGameObjectWithTag("Player").transform;
			}

			// If the object is close to the player, set the sprite to glowing, otherwise, set it to default
			if (Vector2.Distance(m_player.position, transform.position) <= m_glowDistance)
            {
				m_renderer.sprite = m_glowingSprite;
            }
			else
            {
				m_renderer.sprite = m_defaultSprite;
            }
        }
    }

	public bool IsMoving()
    {
		return m_isMoving;
    }
}
