/*
 * Prints a message when a collider on a Player-tagged object enters this object's trigger
 * collider.
 */
using UnityEngine;

public class HitboxTouchesPlayer : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D collision)
    {
        //Player has been swung at
        if(collision.gameObject.CompareTag("Player"))
        {
            print("PLAYER WAS HIT");
        }
    }


}
