using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OrderlyAI : MonoBehaviour {

    //Variables used for the state machine
    OrderlyState m_currentState;
    private Transform m_player;
    private Rigidbody2D m_rigidbody;

    //Ranges
    public float m_playerMarchRange;
    public float m_playerAggroRange;
    public float m_playerHuntRange;
    public float m_playerAttackRange;

    //Timers
    public float m_attackTime;
    public float m_cooldownTime;
    public float m_stunTime;
    private float m_attackTimer;
    private float m_cooldownTimer;
    private float m_stunTimer;

    //Movement speeds
    public float m_huntSpeed;
    public float m_marchSpeed;
    public float m_patrolSpeed;

    //References to the animator
    private SpriteRenderer m_renderer;
    private Animator m_animator;
    public Transform m_hitbox;
    private bool m_facingLeft;
    private bool m_patrollingLeft;

    //Reference to the sound script
    private EnemiesSound m_sounds;

    void Start()
    {
        //Set up spawn and timers
        m_currentState = OrderlyState.START;
        m_attackTimer = Time.time;
        m_cooldownTimer = Time.time;
        m_stunTimer = Time.time;

        //Search for and reference components
        m_rigidbody = GetComponent<Rigidbody2D>();
        m_renderer = GetComponent<SpriteRenderer>();
        m_animator = GetComponent<Animator>();
        m_sounds = GetComponent<EnemiesSound>();
    }

    void Update()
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
            case OrderlyState.START:
                //Spawning in
                if(transform.position.z != 0.0f && PlayerInRange(m_playerMarchRange))
                {
                    m_renderer.sortingOrder = 0;
                    m_currentState = OrderlyState.MARCH;
                }
                else if(transform.position.z == 0.0f)
                {
                    //Has reached the patrol zone
                    m_currentState = OrderlyState.PATROL;
                    System.Random rnd = new System.Random();
                    int direction = rnd.Next(0, 2);
                    m_patrollingLeft = direction == 0;
                    m_renderer.sortingOrder = 3;
                }
                break;
            case OrderlyState.MARCH:
                //Moving into the patrol zone
                if (transform.position.z == 0.0f)
                {
                    //Has reached the patrol zone
                    m_currentState = OrderlyState.PATROL;
                    System.Random rnd = new System.Random();
                    int direction = rnd.Next(0, 2);
                    m_patrollingLeft = direction == 0;
                    m_renderer.sortingOrder = 3;
                }
                break;
            case OrderlyState.PATROL:
                if(PlayerInRange(m_playerAggroRange))
                {
                    //Spotted the player, hunting time
                    m_currentState = OrderlyState.HUNT;
                }
                break;
            case OrderlyState.HUNT:
                if(!PlayerInRange(m_playerHuntRange))
                {
                    //Player has hid out of the hunt range
                    m_currentState = OrderlyState.COOLDOWN;
                    m_cooldownTimer = Time.time;
                }
                else if(PlayerInRange(m_playerAttackRange))
                {
                    //Player is within attack range
                    m_currentState = OrderlyState.ATTACK;
                    m_attackTimer = Time.time;
                    
                }
                break;
            case OrderlyState.ATTACK:
                if(Time.time - m_attackTimer >= m_attackTime)
                {
                    //Attack time has elapsed, switch to cooldown
                    m_hitbox.gameObject.SetActive(false);
                    m_currentState = OrderlyState.COOLDOWN;
                    m_cooldownTimer = Time.time;

                    //Play attack sound
                    m_sounds.Attack();
                }
                break;
            case OrderlyState.COOLDOWN:
                if(Time.time - m_cooldownTimer >= m_cooldownTime)
                {
                    //Has cooled down, moving back to patrol
                    m_currentState = OrderlyState.PATROL;

                    //Randomise patrol direction
                    System.Random rnd = new System.Random();
                    int direction = rnd.Next(0, 2);
                    m_patrollingLeft = direction == 0;
                }
                break;
            case OrderlyState.STUNNED:
                if(Time.time - m_stunTimer >= m_stunTime)
                {
                    //Recovered from stun, back on patrol
                    m_currentState = OrderlyState.PATROL;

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

    //Applies movement and other actions based on the current state
    private void ApplyState()
    {
        switch (m_currentState)
        {
            case OrderlyState.ATTACK:
                m_rigidbody.velocity = new Vector2(0.0f, m_rigidbody.velocity.y);
                m_hitbox.gameObject.SetActive(true);

                //If facing left, attack to the left
                if (m_facingLeft)
                {
                    m_hitbox.localPosition = new Vector3(-Mathf.Abs(m_hitbox.localPosition.x), m_hitbox.localPosition.y, m_hitbox.localPosition.z);
                }
                else
                {
                    //Attack to the right
                    m_hitbox.localPosition = new Vector3(Mathf.Abs(m_hitbox.localPosition.x), m_hitbox.localPosition.y, m_hitbox.localPosition.z);
                }
                break;
            case OrderlyState.COOLDOWN:
                m_rigidbody.velocity = new Vector2(0.0f, m_rigidbody.velocity.y);
                break;
            case OrderlyState.HUNT:
                if (m_player == null)
                {
                    //Search for the player if the pointer isnt setup
                    m_player = GameObject.FindGameObjectWithTag("Player").transform;
                }

                //Set the direction of travel
                float huntDirection = Mathf.Sign(m_player.position.x - transform.position.x) * m_huntSpeed;
                m_rigidbody.velocity = new Vector2(huntDirection, m_rigidbody.velocity.y);
                break;
            case OrderlyState.KNOCKOUT:
                m_rigidbody.velocity = new Vector2(0.0f, m_rigidbody.velocity.y);
                StartCoroutine(KnockoutCoroutine());
                m_currentState = OrderlyState.DEAD;
                break;
            case OrderlyState.MARCH:
                Vector3 marchDestination = new Vector3(transform.position.x, transform.position.y, 0.0f);
                transform.position = Vector3.MoveTowards(transform.position, marchDestination, m_marchSpeed);
                break;
            case OrderlyState.PATROL:
                float direction = m_patrollingLeft ? -m_patrolSpeed : m_patrolSpeed;
                m_rigidbody.velocity = new Vector2(direction, m_rigidbody.velocity.y);
                break;
            case OrderlyState.START:
                break;
            case OrderlyState.STUNNED:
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
            case OrderlyState.ATTACK:
                m_animator.SetInteger("CurrentState", 2);
                break;
            case OrderlyState.COOLDOWN:
                m_animator.SetInteger("CurrentState", 0);
                break;
            case OrderlyState.HUNT:
                m_animator.SetInteger("CurrentState", 3);
                break;
            case OrderlyState.KNOCKOUT:
                m_animator.SetInteger("CurrentState", 0);
                break;
            case OrderlyState.MARCH:
                m_animator.SetInteger("CurrentState", 1);
                break;
            case OrderlyState.PATROL:
                m_animator.SetInteger("CurrentState", 1);
                break;
            case OrderlyState.START:
                break;
            case OrderlyState.STUNNED:
                m_animator.SetInteger("CurrentState", 0);
                break;
            case OrderlyState.DEAD:
                m_animator.SetInteger("CurrentState", 0);
                break;
        }
    }

    //Sets the state machine to a new state
    public void SetState(OrderlyState newState)
    {
        m_currentState = newState;
    }

    //Gets the current state
    public OrderlyState GetState()
    {
        return m_currentState;
    }

    //Sets the stun timer to the current time
    public void SetStunTimer()
    {
        m_stunTimer = Time.time;
    }

    //Flips the direction the Orderly is patrolling in
    public void FlipPatrolDirection()
    {
        m_patrollingLeft = !m_patrollingLeft;
    }

    //Flips the Orderly onto its back
    private IEnumerator KnockoutCoroutine()
    {
        //Rotate the collider so it lays flat
        m_rigidbody.freezeRotation = false;
        m_rigidbody.rotation = -90.0f;

        yield return null;
    }
}
