using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DocController : MonoBehaviour {

    //Reference to the collider
    private CapsuleCollider2D m_collider;

    //Pointer to the sound script
    private DocSounds m_sounds;

    public float m_velocityDamageThreshold;

    void Start ()
    {
		//Search for and reference components
        m_collider = GetComponent<CapsuleCollider2D>();
        m_sounds = GetComponent<DocSounds>();

        //Ignores collisions between the enemy's and the player's colliders
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        Physics2D.IgnoreCollision(player.GetComponent<CapsuleCollider2D>(), m_collider);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(GetComponent<DocAI>().GetState() != DocState.KNOCKOUT && GetComponent<DocAI>().GetState() != DocState.DEAD)
        {
            //Hit an interactable object
            if (collision.gameObject.CompareTag("Interactable"))
            {
                //If the object is standing still or the object is kinematic, ignore collisions until it moves away
                if(collision.gameObject.GetComponent<AbstractInteractableObject>().IsMoving() == false
                    || collision.gameObject.GetComponent<Rigidbody2D>().isKinematic == true)
                {
                    StartCoroutine(IgnoreCollisionsWithObject(collision.gameObject.GetComponent<BoxCollider2D>()));
                }
                else
                {
                    //Play impact sound
                    m_sounds.Hit();
                    //Grab the objects rigidbody
                    Rigidbody2D objectRB = collision.gameObject.GetComponent<Rigidbody2D>();

                    //Apply damage to the enemy if the object's velocity was high enough
                    if (objectRB.velocity.magnitude >= m_velocityDamageThreshold)
                    {
                        //Knock the enemy out
                        GetComponent<DocAI>().SetState(DocState.KNOCKOUT);
                    }
                    else
                    {
                        //Stun the enemy
                        GetComponent<DocAI>().SetStunTimer();
                        GetComponent<DocAI>().SetState(DocState.STUNNED);
                    }
                }

            }//Check if it hit a wall while patrolling and should flip the enemies patrol direction
            else if (collision.gameObject.layer == LayerMask.NameToLayer("Walls") && GetComponent<DocAI>().GetState() == DocState.PATROL)
            {
                //Flip the bool pointers direction state
                GetComponent<DocAI>().FlipPatrolDirection();
            }
        }//If knocked out, play sound if its an interactable
        else if (collision.gameObject.CompareTag("Interactable"))
        {
            //Play impact sound
            m_sounds.Hit();
        }
        
    }

    private IEnumerator IgnoreCollisionsWithObject(Collider2D collider)
    {
        //Set the collider to ignore collisions with the object
        Physics2D.IgnoreCollision(m_collider, collider, true);

        //Continue ignore collisions as long as the object is within a certain distance
        while (Vector2.Distance(collider.transform.position, transform.position) <= 4.0f)
        {
            yield return null;
        }

        //Enable collisions again once too far away
        Physics2D.IgnoreCollision(m_collider, collider, false);
        yield return null;

    }
}
