using UnityEngine;

public class PlayerController : MonoBehaviour
{
	// State Variables
	private bool m_isGrounded;
	private bool m_onStairs;
	private bool m_allowInput;
	private bool m_facingLeft;
	private bool m_moveHeadInLateUpdate;
	private bool m_touchingStairs;


	// Public Variables
	public float m_moveSpeed;
	public float m_hopHeight;
	public float m_groundCheckRadius;

	// Private Component References
	private Rigidbody2D m_rigidBody;
	// Public refeencs
	public Transform m_groundChecker;
	// Private Component References
	private CapsuleCollider2D m_collider;
	private Animator m_animator;
	private SpriteRenderer m_renderer;

	// Public Component references
	public Transform m_head;

	// Control Scheme
	private string m_horizontalAxis;

	// Cursor Reference so we can change it's rotation accordingly
	public Transform m_cursor;

	// Start is called before the first frame update
	void Start()
	{
		InitializeProperties();
		AcquireComponents();
	}

	/*----------------------------------------------------------
	 *---------------------- INITIALIZERS  ---------------------
	 *----------------------------------------------------------*/

	private void InitializeProperties()
	{
		m_isGrounded = false;

		m_allowInput = true;

		m_moveHeadInLateUpdate = false;

		// Find the global control scheme
		GlobalControlScheme globalControlScheme = GameObject.FindGameObjectWithTag("GlobalControlScheme").GetComponent<GlobalControlScheme>();

		m_horizontalAxis = globalControlScheme.GetInputName(ControlNames.MOVEH);
	}

	private void AcquireComponents()
	{
		// Rigidbody ref
		m_rigidBody = GetComponent<Rigidbody2D>();

		// Animator ref
		m_animator = GetComponent<Animator>();

		// Sprite Renderer ref
		m_renderer = GetComponent<SpriteRenderer>();

		// Collider ref
		m_collider = GetComponent<CapsuleCollider2D>();
	}

	// FixedUpdate is called once per physics step
	private void FixedUpdate()
	{
		// Each physics step finds anew whether any of its contacts is with the stairs
		m_touchingStairs = false;

		HandleStateVariables();

		// With input off, grounding is still checked, and velocity is left to physics and the
		// ground check.
		if (m_allowInput)
		{
			HandleInput();
		}
	}

	private void LateUpdate()
	{
		UpdateAnimations();

		// LateUpdate runs after the Animator is evaluated, so this head position overrides any
		// animated one. Rising or level uses x 0.37, and falling uses -0.28.
		if (m_moveHeadInLateUpdate)
        {
			if(m_rigidBody.velocity.y >= 0)
            {
				m_head.localPosition = new Vector2(0.37f, -0.09f);
            }
			else
            {
				m_head.localPosition = new Vector2(-0.28f, -0.09f);
			}
        }
	}

	/*----------------------------------------------------------
	 *---------------------- HANDLING STATE VARIABLES ----------
	 *----------------------------------------------------------*/

	private void HandleStateVariables()
	{
		/* On Ground Check */
		m_isGrounded = false;
		// OverlapCircleAll to find all overlapping colliders that are on the Walls layer.
		Collider2D[] colliders = Physics2D.OverlapCircleAll(m_groundChecker.position, m_groundCheckRadius, LayerMask.GetMask("Walls"));
		// If it's touching anything other than the player then it's grounded.
		for (int i = 0; i < colliders.Length; ++i)
		{
			// If what it's overlapping with isn't itself, which shouldn't happen anyway since it's on a diferent layer, then it's grounded
			// Additionally, if it wasn't already on the ground zero out it's x velocity so that is doesn't slide
			if (colliders[i].gameObject != gameObject)
			{
				// m_isGrounded is cleared at the top of every step, so x velocity is zeroed on
				// every grounded step, at the first overlap, not only on landing.
				if (!m_isGrounded)
				{
					// Only override only the velocity only after it's hit the ground (avoid "sticking" when jumping)
					m_rigidBody.velocity = new Vector2(0, m_rigidBody.velocity.y);
				}
				m_isGrounded = true;
			}
		}
	}

	/*-------------------------------------------------
	 *---------------------- STAIRS ---------------------
	 *---------------------------------------------------
	 *---------------------- SWAP -----------------------
	 *---------------------- COLLIDER -------------------
	 *--------------------------------------------------*/

	private void OnCollisionStay2D(Collision2D collision)
    {
		// Every contact callback first resets to the upright pose and collider, then reapplies the
		// stairs pose if any contact this step was stairs. With no contacts this callback doesn't
		// run, so the last pose stays.
		m_onStairs = false;

		// Zero Player Rotation
		this.transform.eulerAngles = new Vector3(0, 0, 0);

		// Zero Cursor Rotation
		m_cursor.localEulerAngles = new Vector3(0, 0, 0);

		// Zero Collider Rotation
		m_collider.direction = CapsuleDirection2D.Vertical;
		m_collider.offset = new Vector2(0.0f, 0.0f);
		m_collider.size = new Vector2(0.3f, 1.31f);

		m_moveHeadInLateUpdate = false;

		// Actual check: the stairs hold while any contact of this step is with them
		m_touchingStairs = m_touchingStairs || collision.gameObject.CompareTag("Stairs");
		if (m_touchingStairs)
        {
			m_onStairs = true;

			// Rotate Player Rotation
			this.transform.eulerAngles = new Vector3(0, 0, 45);

			// Rotate Cursor Rotation
			m_cursor.localEulerAngles = new Vector3(0, 0, -45);

			// Player Collider Rotation Adjustment
			m_collider.direction = CapsuleDirection2D.Horizontal;
			// The body is turned 45 degrees, so a horizontal capsule of 1.04 by 0.27 replaces the
			// vertical 0.3 by 1.31.
			m_collider.offset = new Vector2(-0.1f, 0.0f);
			m_collider.size = new Vector2(1.04f, 0.27f);

			m_moveHeadInLateUpdate = true;
        }
    }

	/*----------------------------------------------------------
	 *---------------------- HANDLING INPUT --------------------
	 *----------------------------------------------------------*/

	private void HandleInput()
	{
		// Horizontal
		if (!m_onStairs)
		{
			// Any nonzero raw value counts, and only its sign is used.
			if (Mathf.Abs(Input.GetAxisRaw(m_horizontalAxis)) > 0)
			{
				// If we are getting horizontal input then the sign of the axis gives the direction. Node that instead of multiplying
				// our normal velocity we just set it to make sure our speed is constant since physics can bring it to a screeching halt
				float sign = Mathf.Sign(Input.GetAxisRaw(m_horizontalAxis));

				// If it's negative we are facing left.
				m_facingLeft = (sign < 0) ? true : false;

				// Movement on the ground
				if (m_isGrounded)
				{
					// Ground movement is a hop: y becomes m_hopHeight and x becomes full speed
					// whatever the deflection. For example, axis -0.2 with m_moveSpeed 3 gives
					// (-3, m_hopHeight). The x part lasts only while airborne, since each grounded
					// step zeroes it first.
					m_rigidBody.velocity = new Vector2(sign * m_moveSpeed, m_hopHeight);

					// Make sound
					AudioSource audio = GetComponent<AudioSource>();
					// Needs an AudioSource on this object. The sound restarts on every grounded
					// step with input.
					audio.Play();
				}
			}
		}
		else
        {
			// Walk up
			if (Mathf.Abs(Input.GetAxisRaw(m_horizontalAxis)) > 0)
            {
				float sign = Mathf.Sign(Input.GetAxisRaw(m_horizontalAxis));

				// If it's negative we are facing left.
				m_facingLeft = (sign < 0) ? true : false;

				// On stairs, input moves the player without the ground check and keeps the current
				// y velocity.
				m_rigidBody.velocity = new Vector2(sign * m_moveSpeed, m_rigidBody.velocity.y);
			}
		}
	}

	/*----------------------------------------------------------
	 *---------------------- ANIMATIONS ------------------------
	 *----------------------------------------------------------*/

	private void UpdateAnimations()
    {
		// Rotate sprite base don direction
		if (!m_facingLeft)
		{
			m_renderer.flipX = true;
		}
		else
		{
			m_renderer.flipX = false;
		}

		m_animator.SetBool("isGrounded", m_isGrounded);
		m_animator.SetBool("facingLeft", m_facingLeft);
		m_animator.SetBool("onStairs", m_onStairs);
    }

	public void SetAllowInput(bool val)
    {
		m_allowInput = val;
    }
}
