/*
 * Builds the side-scrolling level one floor at a time. Awake picks one of three modes from
 * GlobalParam (exhibition battle, battle zone or normal area). It loads floor prefabs and
 * backgrounds, and in normal areas a sorted list of level entries whose count sets maxStageNum. It
 * then places the first three floors. FloorGenerate places one floor at floorCount * floorMargin +
 * Xpos and advances the shared GlobalParam.floorCount, and Update calls it each time the player
 * passes the next trigger point. Normal areas end with GoalFloor at index maxStageNum; with
 * battleZoneFlg set, Update has no limit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FloorBuilder : MonoBehaviour {
    public SettingManerger setting;
    public GameObject[] floor_Level0;
    public GameObject[] floor_Level1, floor_Level2, floor_Level3, floor_Level4, floor_Level5;
    public GameObject defaltFloor, GoalFloor,rashRoom;
    public GameObject[] torejyarBox;
    public int maxStageNum = 10;
    private float posX;
    private List<FloorDataList> getFloorDataList = new List<FloorDataList>();
    public Transform mainCamera;
    public Color[] skyBoxColor;
    public float floorMargin, yPos,Xpos;
    private Transform _tramsform;
    /// <summary>
    /// x the player must pass for the next floor; starts at 0 and grows by floorMargin.
    /// </summary>
    float nextFloorGeneratePos;
    /// <summary>
    /// Set once a rash room is placed, so a builder places at most one.
    /// </summary>
    private bool rashRoomFlg;
    int battleZoneObjNum = 13;
    void Awake() {

        // -1 makes the first FloorGenerate place the default floor before index 0.
        GlobalParam.floorCount = -1;
        maxStageNum = 0;
        // areaID stays 0, so every path and StageDatas row built from it uses 0, while
        // area-dependent choices read GlobalParam.AreaID.
        int areaID = 0;
        if (GlobalParam.exivisonBattleFlg) {
            battleZoneObjNum = 20;
            // Exhibition prefabs 0 to 2 are reachable only as floor 0, chosen by the battle data.
            defaltFloor = Resources.Load("StageObj/BattleZone_DefaltFloor") as GameObject;
            GameObject backGround = Resources.Load("StageObj/BackGround/BattleBackBround0") as GameObject;
            GameObject camB = Instantiate(backGround);
            // Only the first BackgroundController found gets the setting reference.
            var bg = camB.GetComponentsInChildren<BackgroundController>();
            bg[0].setting = setting;
            camB.transform.parent = mainCamera;
            floor_Level0 = new GameObject[battleZoneObjNum];
            for (int i = 0; i < battleZoneObjNum; i++) {
                floor_Level0[i] = Resources.Load("StageObj/Exibision/BattleZone_Ground_" + i) as GameObject;
            }
        }
        else if (GlobalParam.battleZoneFlg) {
            defaltFloor = Resources.Load("StageObj/BattleZone_DefaltFloor") as GameObject;
            GameObject backGround = Resources.Load("StageObj/BackGround/BattleBackBround0") as GameObject;
            GameObject camB = Instantiate(backGround);
            var bg = camB.GetComponentsInChildren<BackgroundController>();
            bg[0].setting = setting;
            camB.transform.parent = mainCamera;
            floor_Level0 = new GameObject[battleZoneObjNum];
            for (int i = 0; i < battleZoneObjNum; i++) {
                floor_Level0[i] = Resources.Load("StageObj/BattleZone/BattleZone_Ground_" + i) as GameObject;
            }
        }
        else {
            defaltFloor = Resources.Load("StageObj/DefaltFloor_" + areaID) as GameObject;
            GoalFloor = Resources.Load("StageObj/GoalFloor_" + areaID +"_"+ GetBossNum()) as GameObject;
            // An uncleared area gets rash room variant 0 to 5 at random, a cleared one variant 0.
            if (PlayerPrefs.GetInt("LastClearArea") < GlobalParam.AreaID) {
                rashRoom = Resources.Load("StageObj/Level3/Stage" + areaID + "/Ground" + areaID + "_0_" + UnityEngine.Random.Range(0, 6)) as GameObject;
            }else {
                rashRoom = Resources.Load("StageObj/Level3/Stage" + areaID + "/Ground" + areaID + "_0_0") as GameObject;
            }


            int colID;
            int backgroundIntervalCount = 150;
            // Bands by AreaID: below 150 is 0, up to 214 is 1, up to 279 is 2, then 3; bands 1 and
            // 2 use an interval of 65, the others 150.
            if (GlobalParam.AreaID < 150) {
                colID = 0;
            }else if (GlobalParam.AreaID < 215) {
                colID = 1;
                backgroundIntervalCount = 65;
            } else if (GlobalParam.AreaID < 280) {
                colID = 2;
                backgroundIntervalCount = 65;
            } else {
                colID = 3;
            }
            mainCamera.gameObject.GetComponent<Camera>().backgroundColor = skyBoxColor[colID];
            GameObject back1 = Resources.Load("StageObj/BackGround/BackBround"+ colID + "_0") as GameObject;
            GameObject back2 = Resources.Load("StageObj/BackGround/BackBround" + colID + "_1") as GameObject;
            GameObject cam1 = Instantiate(back1);
            var bg = cam1.GetComponentsInChildren<BackgroundController>();
            bg[0].setting = setting;
            if (bg.Length > 1) {
                bg[1].setting = setting;
            }
            if (colID < 3) {
                // Sinks the far layer by (AreaID mod interval) * 0.012, jumping back at each
                // interval: AreaID 200 gives 5 * 0.012 = 0.06. Band 3 is not shifted.
                cam1.transform.position = new Vector3(cam1.transform.position.x, cam1.transform.position.y - GlobalParam.AreaID % backgroundIntervalCount * 0.012f, cam1.transform.position.z);
            }
            cam1.transform.parent = mainCamera;
            GameObject cam2 = Instantiate(back2);
            var bg1 = cam2.GetComponentsInChildren<BackgroundController>();
            bg1[0].setting = setting;
            if (bg1.Length > 1) {
                bg1[1].setting = setting;
            }
            if (colID == 0) {
                // The second layer shifts only in band 0, at 0.01 per step.
                cam2.transform.position = new Vector3(cam2.transform.position.x, cam2.transform.position.y - GlobalParam.AreaID % backgroundIntervalCount * 0.01f, cam2.transform.position.z);
            }
            cam2.transform.parent = mainCamera;
            // A 1 in column 6 adds an extra stage object under the camera.
            if (GameData.StageDatas[areaID, 6] == 1) {
                GameObject stageObj = Resources.Load("StageObj/StageObj/StageObj_" + areaID) as GameObject;
                var stage = Instantiate(stageObj);
                stage.transform.parent = mainCamera;
            }
            int floorDataRow = 0;
            // Row index is AreaID*3 + AreaStageID. Once past the table end, the wrapped value is
            // folded into rows from 60: with 120 rows, index 130 wraps to 10 and becomes 70.
            floorDataRow = (GlobalParam.AreaID * 3 + GlobalParam.AreaStageID) % GameData.FloorDatas.GetLength(0);
            if (GlobalParam.AreaID * 3 + GlobalParam.AreaStageID >= GameData.FloorDatas.GetLength(0)) {
                floorDataRow = floorDataRow % 60 + 60;
            }
            for (int i = 0; i < GameData.FloorDatas.GetLength(1); i++) {
                // maxStageNum ends as the row's total across levels, equal to the entries added to
                // getFloorDataList.
                maxStageNum = maxStageNum + GameData.FloorDatas[floorDataRow, i];
                GameObject[] floorObjList;
                // Column 0, and any column past 5, fills floor_Level0; each array is sized from
                // StageDatas.
                switch (i) {
                    default: floorObjList = floor_Level0 = new GameObject[GameData.StageDatas[areaID, i]]; break;
                    case 1: floorObjList = floor_Level1 = new GameObject[GameData.StageDatas[areaID, i]]; break;
                    case 2: floorObjList = floor_Level2 = new GameObject[GameData.StageDatas[areaID, i]]; break;
                    case 3: floorObjList = floor_Level3 = new GameObject[GameData.StageDatas[areaID, i]]; break;
                    case 4: floorObjList = floor_Level4 = new GameObject[GameData.StageDatas[areaID, i]]; break;
                    case 5: floorObjList = floor_Level5 = new GameObject[GameData.StageDatas[areaID, i]]; break;
                }
                for (int j = 0; j < floorObjList.Length; j++) {
                    // Uncleared areas pick by formula with integer division. Example: floorObjNum
                    // 20, AreaID 10, AreaStageID 2, i 2, j 1 gives 6 + 1 + 2 + 20/20 = 10, so
                    // FloorID[10].
                    int floorIDIndex = ((GlobalParam.AreaID + GlobalParam.AreaStageID) / 2 + j + i + i * GlobalParam.AreaID / GlobalParam.floorObjNum) % GlobalParam.floorObjNum;
                    if (PlayerPrefs.GetInt("LastClearArea") < GlobalParam.AreaID) {
                        floorObjList[j] = Resources.Load("StageObj/Level" + i + "/Stage" + areaID + "/Ground" + areaID + "_" + areaID + "_" + GameData.FloorID[floorIDIndex]) as GameObject;
                    }else {
                        // Cleared areas load variant 0 or 1 at random from the Stage1 folder.
                        floorObjList[j] = Resources.Load("StageObj/Level" + i + "/Stage1" + "/Ground" + areaID + "_" + areaID + "_" + UnityEngine.Random.Range(0, 2)) as GameObject;
                    }
                }
                for (int j = 0; j < GameData.FloorDatas[floorDataRow, i]; j++) {
                    // Each entry pairs level i with a random 0 to 9999; after the sort, entry n
                    // gives the level of normal floor n.
                    getFloorDataList.Add(new FloorDataList(i, UnityEngine.Random.Range(0, 10000)));

                }
            }
            getFloorDataList.Sort(FloorDataList.CompareReartyAsc);
        }
        // Places indices -1, 0 and 1, leaving floorCount at 2.
        for (int j = 0; j < 3; j++) {
            FloorGenerate();
        }
    }
    void Update() {

        // posX only moves forward, so walking back never generates; normal areas stop once
        // floorCount passes maxStageNum.
        if (posX< setting.playerObj.transform.position.x) {
            if (GlobalParam.floorCount <= maxStageNum || GlobalParam.battleZoneFlg) {
                posX = setting.playerObj.transform.position.x;
                if (setting.playerObj.transform.position.x > nextFloorGeneratePos) {
                    // At most one floor per frame, however far the player jumped.
                    setting.floorBuilder.FloorGenerate();
                    nextFloorGeneratePos += floorMargin;
                }
            }
        }
    }
    public void FloorGenerate() {
        if (GlobalParam.exivisonBattleFlg) {
            if (GlobalParam.floorCount < 0) {
                // Index -1 sits one margin left of Xpos.
                Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin + Xpos, yPos, 0);
                GameObject floor = Instantiate(defaltFloor, pos, defaltFloor.transform.rotation);
                floor.GetComponent<ObjGrupe>().setting = setting;
            } else if (GlobalParam.floorCount == 0) {
                // Column 8 of the battle's row, counted from 1.
                int floorObjID = GameData.ExivisonBattleData[GlobalParam.exivisonBattleID,8]-1;
                Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin + Xpos, yPos, 0);
                GameObject floor = Instantiate(floor_Level0[floorObjID], pos, floor_Level0[floorObjID].transform.rotation);
                floor.GetComponent<ObjGrupe>().setting = setting;

            } else {
                int floorObjID = 0;
                // Random 3 to battleZoneObjNum - 1; the upper bound is exclusive.
                floorObjID = UnityEngine.Random.Range(3, battleZoneObjNum);
                Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin + Xpos, yPos, 0);
                GameObject floor = Instantiate(floor_Level0[floorObjID], pos, floor_Level0[floorObjID].transform.rotation);
                floor.GetComponent<ObjGrupe>().setting = setting;
            }
        }else if (GlobalParam.battleZoneFlg) {
            if (GlobalParam.floorCount < 0) {
                Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin + Xpos, yPos, 0);
                GameObject floor = Instantiate(defaltFloor, pos, defaltFloor.transform.rotation);
                floor.GetComponent<ObjGrupe>().setting = setting;
            }else if (GlobalParam.floorCount == 0) {
                int floorObjID = 0;
                Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin + Xpos, yPos, 0);
                GameObject floor = Instantiate(floor_Level0[floorObjID], pos, floor_Level0[floorObjID].transform.rotation);
                floor.GetComponent<ObjGrupe>().setting = setting;

            } else {
                int floorObjID =0;
                // Random 1 to 12, so prefab 0 appears only as floor 0.
                floorObjID = UnityEngine.Random.Range(1, battleZoneObjNum);
                Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin + Xpos, yPos, 0);
                GameObject floor = Instantiate(floor_Level0[floorObjID], pos, floor_Level0[floorObjID].transform.rotation);
                floor.GetComponent<ObjGrupe>().setting = setting;
            }

        } else if (GlobalParam.floorCount < 0) {
            Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin + Xpos, yPos, 0);
            GameObject floor = Instantiate(defaltFloor, pos, defaltFloor.transform.rotation);
            floor.GetComponent<ObjGrupe>().setting = setting;
        } else if (GlobalParam.floorCount == maxStageNum) {
            // Placing the goal leaves floorCount at maxStageNum + 1, which also ends Update's
            // generation.
            Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin + Xpos, yPos, 0);
            GameObject floor = Instantiate(GoalFloor, pos, GoalFloor.transform.rotation);
            floor.GetComponent<ObjGrupe>().setting = setting;
        } else {
            int rashRoomgenerateNum = UnityEngine.Random.Range(0, 100);
            // A 3 in 100 chance once AreaID is above 10. A rash room still uses its floorCount
            // index, so that list entry is skipped.
            if (rashRoomgenerateNum < 3 && !rashRoomFlg && (GlobalParam.AreaID > 10)) {
                Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin + Xpos, yPos, 0);
                GameObject floor = Instantiate(rashRoom, pos, rashRoom.transform.rotation);
                floor.GetComponent<ObjGrupe>().setting = setting;
                rashRoomFlg = true;
            } else {
                GameObject[] floorInstanceList;
                // Entries cover 0 to maxStageNum - 1, exactly the indices reaching here.
                switch (getFloorDataList[GlobalParam.floorCount].floorID) {
                    default: floorInstanceList = floor_Level0; break;
                    case 1: floorInstanceList = floor_Level1; break;
                    case 2: floorInstanceList = floor_Level2; break;
                    case 3: floorInstanceList = floor_Level3; break;
                    case 4: floorInstanceList = floor_Level4; break;
                    case 5: floorInstanceList = floor_Level5; break;
                }
                int floorObjID = UnityEngine.Random.Range(0, floorInstanceList.Length);
                Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin + Xpos, yPos, 0);
                GameObject floor = Instantiate(floorInstanceList[floorObjID], pos, floorInstanceList[floorObjID].transform.rotation);
                floor.GetComponent<ObjGrupe>().setting = setting;
            }
        }
        // Runs on every path, goal and rash room included.
        GlobalParam.floorCount++;
    }
    /// <summary>
    /// Boss suffix for GoalFloor: 0 without bossFlg, 3 when AreaID + 1 is a multiple of
    /// superBossCount (AreaID 0 excluded), else 1 or 2. With superBossCount 10, AreaID 9 gives 3.
    /// </summary>
    int GetBossNum() {
        int bossNum = 0;
        if (GlobalParam.bossFlg) {
            if ((GlobalParam.AreaID + 1) % GlobalParam.superBossCount == 0 && GlobalParam.AreaID != 0) {
                bossNum = 3;
            } else {
                bossNum = 1 + UnityEngine.Random.Range(0, 2);
            }
        }
        return bossNum;
    }
}
