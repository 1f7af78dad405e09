/*
 * Moves a collected soul pickup: after DoStart, physics carries it for 1 s, then it turns
 * kinematic and steers toward setting.soulTarget at a fixed speed. On touching an object tagged
 * SoulTarget, it returns itself to pool 4, restores a dynamic body for reuse and credits soulNum
 * to the battle view.
 */
using UnityEngine;

public class SoulScript : MonoBehaviour {
    public SettingManerger setting;
    Rigidbody2D rigitBody;
    bool startHormingFlg;
    public long soulNum;
    /// <summary>
    /// Heading in degrees from the current velocity; zero velocity gives 0.
    /// </summary>
    float Direction
    {
        get
        {
            return Mathf.Atan2(rigitBody.velocity.y, rigitBody.velocity.x) * Mathf.Rad2Deg;
        }
    }
    private float _rotSpeed = 15.0f;
    private float _speed = 6.0f;

    // 初期化
    public void DoStart(){
        // Must run before StartHorming, which uses the cached body.
        rigitBody = this.GetComponent<Rigidbody2D>();
        Invoke("StartHorming" , 1f);
    }

    // 追尾開始
    void StartHorming(){
        rigitBody.bodyType = RigidbodyType2D.Kinematic;
        startHormingFlg = true;
    }

    // 向きの設定
    private void SetVelocity(float direction, float speed)
    {
        float vx = Mathf.Cos(Mathf.Deg2Rad * direction) * speed;
        float vy = Mathf.Sin(Mathf.Deg2Rad * direction) * speed;
        rigitBody.velocity = new Vector2(vx, vy);
    }

    // 処理経過によって追尾
    void Update()
    {
        if (startHormingFlg){
            // 弾の角度を移行
            transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Direction));
            // ロックオンしている対象の座標
            Vector3 targetPos = setting.soulTarget.position;
            // 自分の座標
            Vector3 mypos = transform.position;
            // 自分から対象の差を求める
            Vector3 dir = targetPos - mypos;
            // 差分ベクトルから角度を算出
            float angleTarget = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            // 対象との差を求める
            float angleDiff = Mathf.DeltaAngle(Direction, angleTarget);

            // Turns at most 15 degrees per frame: heading 90 and target 0 give a difference of
            // -90, so the new heading is 75.
            float angle = Direction;
            if (Mathf.Abs(angleDiff) < _rotSpeed)
            {
                // 差分の角度が回転速度を下回ったらそのままの角度を使用する
            }
            else if (angleDiff > 0.0f)
            {
                angle += _rotSpeed;
            }
            else
            {
                angle -= _rotSpeed;
            }
            // 出した角度をベクトルに変換
            SetVelocity(angle, _speed);
        }
    }
    void OnTriggerEnter2D(Collider2D col){
        if (col.gameObject.tag == "SoulTarget"){
            setting.Pool.ObjDestroy4(this.gameObject);
            // Reset after the pool hides the object, so the next reuse begins under physics again.
            rigitBody.bodyType = RigidbodyType2D.Dynamic;
            startHormingFlg = false;
            setting.battleViwe.GetSoul(soulNum);
            setting.soundController.SoundPlay(17);
        }
    }
}
