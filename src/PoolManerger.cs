/*
 * Keeps eight object pools, one per prefab and array pair, for short-lived effects such as landing
 * effects and damage displays. Each InstangeObjN call hands back a shown instance through
 * InstanceEffObj, and each ObjDestroyN call gives one back through HideEff, which hides pooled
 * instances and destroys any other. An object must go back through the ObjDestroyN of the pair
 * that produced it, or it is destroyed. Every prefab needs a PoolObjDell component, whose
 * StartShow usually schedules that return itself.
 */
using UnityEngine;
public class PoolManerger : MonoBehaviour
{

    /// <summary>
    /// Prefab for each pool; the number suffix matches the poolObj array and the method pair.
    /// </summary>
    public GameObject instanceObj1, instanceObj2, instanceObj3, instanceObj4, instanceObj5, instanceObj6, instanceObj7, instanceObj8;
    /// <summary>
    /// Fixed-size slots set in the inspector; an empty slot is filled lazily, and a zero-length
    /// array makes every request create an unpooled instance.
    /// </summary>
    public GameObject[] poolObj1, poolObj2, poolObj3, poolObj4, poolObj5, poolObj6, poolObj7, poolObj8;
    public SettingManerger setting;

    // 01.フローティングジョイント(発射)
    public GameObject InstangeObj1(Vector3 vec, Quaternion rotate)
    {
        return InstanceEffObj(instanceObj1, poolObj1, vec, rotate);
    }
    // 削除
    public void ObjDestroy1(GameObject obj)
    {
        HideEff(obj, poolObj1);
    }

    // 02.プレイヤー着地
    public GameObject InstangeObj2(Vector3 vec, Quaternion rotate)
    {
        return InstanceEffObj(instanceObj2, poolObj2, vec, rotate);
    }
    // 削除
    public void ObjDestroy2(GameObject obj)
    {
        HideEff(obj, poolObj2);
    }

    // 03.ヒットポイント
    public GameObject InstangeObj3(Vector3 vec, Quaternion rotate)
    {
        return InstanceEffObj(instanceObj3, poolObj3, vec, rotate);
    }
    // 削除
    public void ObjDestroy3(GameObject obj)
    {
        HideEff(obj, poolObj3);
    }

    // 04.SoulObj
    public GameObject InstangeObj4(Vector3 vec, Quaternion rotate)
    {
        // Soul objects also get the settings reference on SoulScript, so they can reach the pool
        // and their target when collected.
        GameObject obj = InstanceEffObj(instanceObj4, poolObj4, vec, rotate);
        obj.GetComponent<SoulScript>().setting = setting;
        return obj;
    }
    // 削除
    public void ObjDestroy4(GameObject obj)
    {
        HideEff(obj, poolObj4);
    }

    // 05.MapHitEff
    public GameObject InstangeObj5(Vector3 vec, Quaternion rotate)
    {
        return InstanceEffObj(instanceObj5, poolObj5, vec, rotate);
    }
    // 削除
    public void ObjDestroy5(GameObject obj)
    {
        HideEff(obj, poolObj5);
    }

    // 06.キャラクター着地エフェクト
    public GameObject InstangeObj6(Vector3 vec, Quaternion rotate)
    {
        return InstanceEffObj(instanceObj6, poolObj6, vec, rotate);
    }
    // 削除
    public void ObjDestroy6(GameObject obj)
    {
        HideEff(obj, poolObj6);
    }

    // 07 加算ダメージ表示
    public GameObject InstangeObj7(Vector3 vec, Quaternion rotate)
    {
        return InstanceEffObj(instanceObj7, poolObj7, vec, rotate);
    }
    // 削除
    public void ObjDestroy7(GameObject obj)
    {
        // Detaches the display from whatever parent it was given and restores the 0.8 scale, so a
        // reused instance starts in the same state.
        obj.transform.parent = null;
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        HideEff(obj, poolObj7);
    }
    // 08
    public GameObject InstangeObj8(Vector3 vec, Quaternion rotate)
    {
        return InstanceEffObj(instanceObj8, poolObj8, vec, rotate);
    }
    // 削除
    public void ObjDestroy8(GameObject obj)
    {
        obj.transform.parent = null;
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        HideEff(obj, poolObj8);
    }
    // オブジェクト生成
    GameObject InstanceEffObj(GameObject instanceObj, GameObject[] objGroop, Vector3 vec, Quaternion rotate)
    {
        // Scans slots in order: the first empty slot gets a new instance, otherwise the first
        // inactive one is reactivated and moved. For example, with slots [active, inactive, null]
        // slot 1 is reused and slot 2 stays empty.
        bool flg = false;
        for (int i = 0; i < objGroop.Length; i++)
        {
            // obj情報が空だったらオブジェクトを生成
            if (objGroop[i] == null)
            {
                GameObject newObj = Instantiate(instanceObj, vec, rotate);
                flg = true;
                objGroop[i] = newObj;
                objGroop[i].GetComponent<PoolObjDell>().setting = setting;
                objGroop[i].GetComponent<PoolObjDell>().StartShow();
                return objGroop[i];
            }
            else if (!objGroop[i].activeSelf)
            {
                objGroop[i].SetActive(true);
                flg = true;
                objGroop[i].transform.position = vec;
                objGroop[i].transform.rotation = rotate;
                objGroop[i].GetComponent<PoolObjDell>().StartShow();
                return objGroop[i];
            }
        }
        // Reached only when every slot is filled and active; the extra instance is not stored, so
        // HideEff later destroys it instead of hiding it.
        if (!flg)
        {
            // プールが足りなかったらエフェクトを生成
            GameObject obj = Instantiate(instanceObj);
            obj.transform.position = vec;
            obj.transform.rotation = rotate;
            obj.GetComponent<PoolObjDell>().setting = setting;
            obj.GetComponent<PoolObjDell>().StartShow();
            return obj;
        }
        return null;
    }
    // オブジェクトの削除
    void HideEff(GameObject obj, GameObject[] objGroop)
    {
        bool listFlg = false;
        // Compares by reference; an object found in the array is only deactivated, so it can be
        // handed out again.
        for (int i = 0; i < objGroop.Length; i++)
        {
            if (objGroop[i] != null)
            {
                // 指定のオブジェクトがプールリストの中にあるかどうかチェック
                if (obj == objGroop[i])
                {
                    obj.SetActive(false);
                    listFlg = true;
                    break;
                }
            }
        }
        // プールにないものだったらオブジェクトの削除
        if (!listFlg)
        {
            Destroy(obj);
        }
    }
}
