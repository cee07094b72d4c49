using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DocAI : MonoBehaviour {

    //Variables used for the state machine
    DocState m_currentState;
    private Transform m_player;
    private Rigidbody2D m_rigidbody;

    //Ranges
    public float m_playerMarchRange;
    public float m_playerAggroRange;
    public float m_playerFleeRange;
    public float m_garyRange;

    //Timers
    public float m_cooldownTime;
    public float m_stunTime;
    private float m_cooldownTimer;
    private float m_stunTimer;

    //Movement speeds
    public float m_fleeSpeed;
    public float m_marchSpeed;
    public float m_patrolSpeed;

    //References to the animator
    private SpriteRenderer m_renderer;
    private Animator m_animator;
    private bool m_facingLeft;
    private bool m_patrollingLeft;

    //Reference to the sound script
    private DocSounds m_sounds;

    void Start ()
    {
        //Set up spawn and timers
        m_currentState = DocState.START;
        m_cooldownTimer = Time.time;
        m_stunTimer = Time.time;

        //Search for and reference components
        m_rigidbody = GetComponent<Rigidbody2D>();
        m_renderer = GetComponent<SpriteRenderer>();
        m_animator = GetComponent<Animator>();
        m_sounds = GetComponent<DocSounds>();
    }

	void Update ()
    {
        //Change and update the state machine
        ChangeState();
        ApplyState();
        UpdateAnimations();
	}

    //Checks what the current state is and acts accordingly
    private void ChangeState()
    {
        switch (m_currentState)
        {
            case DocState.START:
                //Spawning in
                if(transform.position.z != 0.0f && PlayerInRange(m_playerMarchRange))
                {
                    m_renderer.sortingOrder = 0;
                    m_currentState = DocState.MARCH;
                }
                else if(transform.position.z == 0.0f)
                {
                    //Has reached the patrol zone
                    m_currentState = DocState.PATROL;
                    System.Random rnd = new System.Random();
                    int direction = rnd.Next(0, 2);
                    m_patrollingLeft = direction == 0;
                    m_renderer.sortingOrder = 3;
                }
                break;
            case DocState.MARCH:
                //Moving into the patrol zone
                if (transform.position.z == 0.0f)
                {
                    //Has reached the patrol zone
                    m_currentState = DocState.PATROL;
                    System.Random rnd = new System.Random();
                    int direction = rnd.Next(0, 2);
                    m_patrollingLeft = direction == 0;
                    m_renderer.sortingOrder = 3;
                }
                break;
            case DocState.PATROL:
                if(PlayerInRange(m_playerAggroRange))
                {
                    //Spotted the player, fleeing time
                    m_currentState = DocState.FLEE;

                    //Check if within range of Gary to draw him or simply scream
                    if (GaryInRange(m_garyRange))
                    {
                        m_sounds.CallToGary();
                    }
                    else
                    {
                        m_sounds.Scream();
                    }
                }
                break;
            case DocState.FLEE:
                if(!PlayerInRange(m_playerFleeRange))
                {
                    //Player has fled out of the flee range
                    m_currentState = DocState.COOLDOWN;
                    m_cooldownTimer = Time.time;
                }

                break;
            case DocState.COOLDOWN:
                if(Time.time - m_cooldownTimer >= m_cooldownTime)
                {
                    //Has cooled down, moving back to patrol
                    m_currentState = DocState.PATROL;

                    //Randomise patrol direction
                    System.Random rnd = new System.Random();
                    int direction = rnd.Next(0, 2);
                    m_patrollingLeft = direction == 0;
                }
                break;
            case DocState.STUNNED:
                if(Time.time - m_stunTimer >= m_stunTime)
                {
                    //Recovered from stun, back on patrol
                    m_currentState = DocState.PATROL;

                    //Randomise patrol direction
                    System.Random rnd = new System.Random();
                    int direction = rnd.Next(0, 2);
                    m_patrollingLeft = direction == 0;
                }
                break;
        }
    }

    //Checks whether the player is within a certain distance from it
    private bool PlayerInRange(float range)
    {
        if(m_player == null)
        {
            //Search for the player if the pointer isnt setup
            m_player = GameObject.FindGameObjectWithTag("Player").transform;
        }

        //Check distance to the player
        if(Vector2.Distance(transform.position, m_player.position) <= range)
        {
            //Player is in range
            return true;
        }
        else
        {
            //Player is out of range
            return false;
        }
    }

    private bool GaryInRange(float range)
    {
        //Find all instances of Gary
        GameObject[] garys = GameObject.FindGameObjectsWithTag("Gary");

        //For each instance, if in range and not dead
        foreach (GameObject gary in garys)
        {
            if (Vector2.Distance(gary.transform.position, transform.position) <= range &&
                gary.GetComponent<OrderlyAI>().GetState() != OrderlyState.DEAD)
            {
                //Gary was in range
                return true;
            }
        }

        //No Garys were in range
        return false;
    }

    //Applies movement and other actions based on the current state
    private void ApplyState()
    {
        switch (m_currentState)
        {
            case DocState.COOLDOWN:
                m_rigidbody.velocity = new Vector2(0.0f, m_rigidbody.velocity.y);
                break;
            case DocState.FLEE:
                if (m_player == null)
                {
                    //Search for the player if the pointer isnt setup
                    m_player = GameObject.FindGameObjectWithTag("Player").transform;
                }

                float fleeDirection = -Mathf.Sign(m_player.position.x - transform.position.x) * m_fleeSpeed;
                m_rigidbody.velocity = new Vector2(fleeDirection, m_rigidbody.velocity.y);
                break;
            case DocState.KNOCKOUT:
                m_rigidbody.velocity = new Vector2(0.0f, m_rigidbody.velocity.y);
                StartCoroutine(KnockoutCoroutine());
                m_currentState = DocState.DEAD;
                break;
            case DocState.MARCH:
                Vector3 marchDestination = new Vector3(transform.position.x, transform.position.y, 0.0f);
                transform.position = Vector3.MoveTowards(transform.position, marchDestination, m_marchSpeed * Time.deltaTime);
                break;
            case DocState.PATROL:
                float direction = m_patrollingLeft ? -m_patrolSpeed : m_patrolSpeed;
                m_rigidbody.velocity = new Vector2(direction, m_rigidbody.velocity.y);
                break;
            case DocState.START:
                break;
            case DocState.STUNNED:
                m_rigidbody.velocity = new Vector2(0.0f, m_rigidbody.velocity.y);
                break;
        }
    }

    //Updates the animator
    private void UpdateAnimations()
    {
        //Check which way the enemy is moving to update the sprite accordingly

        //Moving right, need to flip the sprite
        if (m_rigidbody.velocity.x > 0.0f)
        {
            m_renderer.flipX = true;
            m_facingLeft = false;
        }
        //Moving left, needs to be set to original state
        else if(m_rigidbody.velocity.x < 0.0f)
        {
            m_renderer.flipX = false;
            m_facingLeft = true;
        }

        //Check which animation should be played
        switch (m_currentState)
        {
            case DocState.COOLDOWN:
                m_animator.SetInteger("CurrentState", 0);
                break;
            case DocState.FLEE:
                m_animator.SetInteger("CurrentState", 2);
                break;
            case DocState.KNOCKOUT:
                m_animator.SetInteger("CurrentState", 0);
                break;
            case DocState.MARCH:
                m_animator.SetInteger("CurrentState", 1);
                break;
            case DocState.PATROL:
                m_animator.SetInteger("CurrentState", 1);
                break;
            case DocState.START:
                break;
            case DocState.STUNNED:
                m_animator.SetInteger("CurrentState", 0);
                break;
            case DocState.DEAD:
                m_animator.SetInteger("CurrentState", 0);
                break;
        }
    }

    //Sets the state machine to a new state
    public void SetState(DocState newState)
    {
        m_currentState = newState;
    }

    //Gets the current state
    public DocState GetState()
    {
        return m_currentState;
    }

    //Sets the stun timer to the current time
    public void SetStunTimer()
    {
        m_stunTimer = Time.time;
    }

    //Flips the direction the Doc is patrolling in
    public void FlipPatrolDirection()
    {
        m_patrollingLeft = !m_patrollingLeft;
    }

    //Flips the doc onto its back
    private IEnumerator KnockoutCoroutine()
    {
        //Rotate the collider so it lays flat
        m_rigidbody.freezeRotation = false;
        m_rigidbody.rotation = -90.0f;

        yield return null;
    }
}
