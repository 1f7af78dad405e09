/*
 * Keeps the camera at a fixed x offset from a target while the game is in its standby or game step
 * and movement is not locked. Otherwise it can ease toward a point set by DoCameraTween. A brief
 * upward shake started by CameraShake is applied on top in either case. The position captured in
 * Start supplies the x offset and the fixed y and z.
 */
using UnityEngine;

public class CameraControoler : MonoBehaviour
{

    [SerializeField]
    float m_waitRange = 0;
    public Transform Target;
    public float m_speed;
    public bool DontMoveFlg;
    Vector3 defaltPos;
    public SettingManerger setting;

    public bool pointMoveFlg;
    Vector3 startPosition;
    Vector3 endPosition;
    bool ShakeFlg = false;
    float dellY = 0;

    // Use this for initialization
    void Start()
    {
        defaltPos = this.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if((GlobalParam.nowStep == GlobalParam.STEP.GAMESTANDBY || GlobalParam.nowStep == GlobalParam.STEP.GAME) && !DontMoveFlg)
        {
            this.transform.position = new Vector3(Target.position.x + defaltPos.x, defaltPos.y, defaltPos.z);
        }
        else if (pointMoveFlg)
        {
            startPosition = this.transform.position;
            // Each frame covers 4% of the remaining distance, so the move slows as it nears the
            // end point.
            this.transform.position = Vector3.Lerp(startPosition, endPosition, 0.04f);
        }

        if (ShakeFlg)
        {
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + dellY, this.transform.position.z);
            // Starting from 0.025 and dropping by 0.01 per frame, the offset is applied three
            // times (0.025, 0.015, 0.005) before it reaches zero or below.
            dellY -= 0.01f;
            if (dellY <= 0)
            {
                ShakeFlg = false;
            }
        }
    }

    public void DoCameraTween()
    {
        pointMoveFlg = true;
        startPosition = this.transform.position;
        // Aims at the player's x at a fixed height of -0.1, keeping the camera's own z.
        endPosition = new Vector3(setting.playerScript._transForm.position.x, -0.1f, this.transform.position.z);
    }

    public void CameraShake()
    {
        ShakeFlg = true;
        dellY = 0.025f;
       
    }
}
