/*
 * Moves this object along +x during the standby and game steps, at a speed raised by timed
 * invokes, and stops its body in any other step. On trigger contact it kills the player, removes a
 * last block's parent after a delay, or clears an enemy along with its health bar.
 */
using UnityEngine;

public class BlockBleaker : MonoBehaviour {

	public SettingManerger setting;
	public float margin;

	private Transform _tramsform;

	public Rigidbody2D body2d;

	private float speed;

	// Use this for initialization
	void Start () {
        _tramsform = this.gameObject.transform;
        speed = 0.01f;
        // Each Invoke fires once after the given seconds, so the speed steps up at 10, 15, 20 and
        // 25 seconds after Start.
        Invoke("SpeedChange1", 10);
        Invoke("SpeedChange2", 15);
        Invoke("SpeedChange3",20);
        Invoke("SpeedChange4", 25);
	}
    private void SpeedChange1()
    {
        speed = 0.02f;
    }
    private void SpeedChange2()
    {
        speed = 0.025f;
    }
    private void SpeedChange3()
    {
        speed = 0.33f;
    }
    private void SpeedChange4()
    {
        speed = 0.42f;
    }

	// Update is called once per frame
	void Update () {
        if(GlobalParam.nowStep == GlobalParam.STEP.GAMESTANDBY || GlobalParam.nowStep == GlobalParam.STEP.GAME)
        {
		    // The speed is scaled by deltaTime, so it is in units per second: at 0.01 the object
		    // moves 0.01 units each second.
		    _tramsform.position += new Vector3(Time.deltaTime * speed, 0, 0);
        }
        else
        {
            body2d.velocity = new Vector2(0,0);
        }
	}

   private void OnTriggerEnter2D(Collider2D col)
   {
       if(col.gameObject.tag == "Player")
       {
           setting.playerScript.Dead();
       }
       else if(col.gameObject.tag == "LastBlock")
       {
           Destroy(col.gameObject.transform.parent.gameObject, 3.0f);
       }else if(col.gameObject.tag == "Enemy")
       {
           // The enemy's health bar is handed to the pool before the enemy itself is destroyed.
           setting.Pool.ObjDestroy3(col.gameObject.GetComponent<EnemyScript>().hpBar.gameObject);
           Destroy(col.gameObject);
       }
   }

}
