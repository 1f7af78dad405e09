/*
 * Builds and caches weighted drop tables from ItemData.ItemDropPar for one mission ID at a time
 * and picks drops from them. Each row goes into a normal list or a special list, depending on
 * column 18 of its ItemData.ItemDatas entry. GetBuildList rebuilds both lists and their weight
 * totals only when the mission ID changes, and DropItemCheck then draws a weighted random ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class GetDoropItem : MonoBehaviour
{
    /// <summary>
    /// Normal and special drop lists, shared statics filled by BuildList.
    /// </summary>
    public static List<DropItemDataList> dropItemDataList0 = new List<DropItemDataList>();
    public static List<DropItemDataList> dropItemDataList1 = new List<DropItemDataList>();

    private static int maxCount = 15;
    private static int SPmaxCount = 15;

    /// <summary>
    /// Mission ID the lists were last built for. The starting value of -1 forces the first build.
    /// </summary>
    public static int lastBuildListMissionID = -1;


    //ドロップアイテム作成
    public static void BuildList(int missionID)
    {
        dropItemDataList0.Clear();
        dropItemDataList1.Clear();

        int[,] loadData = ItemData.ItemDropPar;
        //ドロップするマップのIDを見てアイテムを仕込む
        for (int i = 0; i < ItemData.ItemDropPar.GetLength(0); i++)
        {
            int clearMap = missionID;

            // A row applies once the mission reaches column 1. Its weight is column 2 plus column
            // 3 times the missions past that start, wrapped by itemLoopCount and capped at column
            // 4. Past column 5 it loses column 6 times that wrapped distance. Example: start 3,
            // base 10, step 5, cap 30, loop 10 and mission 8 give 10 + 5*5 = 35, capped to 30.
            // Only positive weights are kept.
            if (clearMap >= ItemData.ItemDropPar[i, 1])
            {
                int outParam = ItemData.ItemDropPar[i, 2];
                int lonerParam = ItemData.ItemDropPar[i, 3] * ((clearMap - ItemData.ItemDropPar[i, 1]) % GlobalParam.itemLoopCount);
                outParam += lonerParam;

                if (outParam > ItemData.ItemDropPar[i, 4])
                {
                    outParam = ItemData.ItemDropPar[i, 4];
                }
                int lockParam = 0;
                if (clearMap > ItemData.ItemDropPar[i, 5])
                {
					lockParam = ItemData.ItemDropPar[i, 6] * ((clearMap - ItemData.ItemDropPar[i, 5]) % GlobalParam.itemLoopCount);
                    outParam -= lockParam;
                }
                if (outParam > 0)
                {
                    //通常スキルなら
                    if (ItemData.ItemDatas[loadData[i, 0], 18] == 0)
                    {
                        // loopCount counts the full itemLoopCount cycles past the start row; in
                        // the example above it is 0.
                        int loopCount = (clearMap - ItemData.ItemDropPar[i, 1]) / GlobalParam.itemLoopCount;
                        dropItemDataList0.Add(new DropItemDataList(loadData[i, 0], outParam, loopCount));
                    }
                    else
                    {
                        int loopCount = (clearMap - ItemData.ItemDropPar[i, 1]) / GlobalParam.itemLoopCount;
                        dropItemDataList1.Add(new DropItemDataList(loadData[i, 0], outParam, loopCount));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Weight totals for the two lists, with 0 for normal and 1 for special, refreshed by GetMaxPar
    /// after each rebuild.
    /// </summary>
    private static int[] maxPar = new int[2];
    /// <summary>
    /// Draws randam in [0, total) and returns the first entry whose running weight exceeds it. With
    /// weights 30 and 10, draws 0 to 29 give the first entry and 30 to 39 the second. The special
    /// list is used only when requested and non-empty, and an empty list yields -1.
    /// </summary>
    public static int DropItemCheck(int missionID, bool SPItemFlg)
    {
        GetBuildList(missionID);
        //アイテムごとのドロップ比のパスに使う
        int outPar = 0;
        //ドロップした物のID
        int outItemID = -1;
        //ランダムで使用
        int randam = 0;
        //スペシャルドロップならスペシャルドロップ用のリストを使う
        List<DropItemDataList> outItemDataList;

        if (SPItemFlg && dropItemDataList1.Count > 0)
        {
            outItemDataList = dropItemDataList1;
            randam = Random.Range(0, maxPar[1]);
        }
        else
        {
            outItemDataList = dropItemDataList0;
            randam = Random.Range(0, maxPar[0]);
        }

        for (int i = 0; i < outItemDataList.Count; i++)
        {
            outPar += outItemDataList[i].Par;
            if (outPar > randam)
            {
                outItemID = outItemDataList[i].ID;
                break;
            }
        }

        return outItemID;
    }

    private static void GetMaxPar()
    {
        maxPar[0] = 0;
        maxPar[1] = 0;
        for (int i = 0; i < dropItemDataList0.Count; i++)
        {
            maxPar[0] += dropItemDataList0[i].Par;
        }

        for (int i = 0; i < dropItemDataList1.Count; i++)
        {
            maxPar[1] += dropItemDataList1[i].Par;
        }
    }

    public static void GetBuildList(int missionID)
    {
        // Repeated calls with the same ID skip the rebuild, so drop checks within one area reuse
        // the lists and totals.
        if (lastBuildListMissionID != missionID)
        {
            BuildList(missionID);
            lastBuildListMissionID = missionID;

            GetMaxPar();
        }
    }
}
