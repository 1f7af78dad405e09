/*
 * Trigger that calls FoolDown on the PlayerScript or EnemyScript of a Player or Enemy entering it.
 */
using UnityEngine;

public class FoolDownBlock : MonoBehaviour {
    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "Player") {
            col.gameObject.GetComponent<PlayerScript>().FoolDown();
        }else if (col.gameObject.tag == "Enemy") {
            col.gameObject.GetComponent<EnemyScript>().FoolDown();
        }
    }
}
