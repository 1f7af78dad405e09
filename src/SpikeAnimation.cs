/*
 * Replays a spike animation every AttackTime seconds and enables the damage collider only while
 * one of two named extended frames is displayed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpikeAnimation : MonoBehaviour {
    public BoxCollider2D collider;
    public SpriteRenderer render;
    public Animator anime;
    /// <summary>
    /// Default of 3 s between replays; zero would restart it every frame.
    /// </summary>
    public float AttackTime = 3;

    void Start () {
        StartCoroutine("StartAnimation");
    }
	void Update () {
		if (render.sprite.name == "dungeon01_spikes_moving_b_3" || render.sprite.name == "dungeon01_spikes_moving_t_3") {
			collider.enabled = true;
		}else{
			collider.enabled = false;
		}
	}
	
    IEnumerator StartAnimation(){
        for (;;){   
            anime.Play("Spike2_Animation");
            yield return new WaitForSeconds(AttackTime);
        }
    }
}
