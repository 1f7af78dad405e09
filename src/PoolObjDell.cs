/*
 * Schedules the automatic return of a pooled effect to PoolManerger once it is shown, with a delay
 * chosen by poolObjID. StartShow may also play a sound, and after the delay the matching
 * ObjDestroyN on setting.Pool hides or destroys this object.
 */
using UnityEngine;

public class PoolObjDell : MonoBehaviour
{
    /// <summary>
    /// Must match the pool the prefab belongs to; IDs 3 and 4 schedule nothing, so those objects
    /// stay shown until something else returns them.
    /// </summary>
    public int poolObjID;
    public SettingManerger setting;
    SEControoler secontroler;
    void Awake()
    {
        // Cached here because StartShow plays sound for IDs 2, 5 and 6, so those prefabs need this
        // component.
        secontroler = GetComponent<SEControoler>();
    }
    public void StartShow()
    {
        switch (poolObjID)
        {
            case 1:
                Invoke("ObjDestroy1", 0.7f);
                break;
            case 2:
                secontroler.SEPlay();
                Invoke("ObjDestroy2", 0.7f);
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                secontroler.SEPlay();
                Invoke("ObjDestroy5", 1.5f);
                break;
            case 6:
                secontroler.SEPlay();
                Invoke("ObjDestroy6", 0.7f);
                break;
            case 7:
                Invoke("ObjDestroy7", 0.5f);
                break;
            case 8:
                Invoke("ObjDestroy8", 0.5f);
                break;
        }
    }
    void ObjDestroy1()
    {
        setting.Pool.ObjDestroy1(this.gameObject);
    }

    void ObjDestroy2()
    {
        setting.Pool.ObjDestroy2(this.gameObject);
    }

    void ObjDestroy3()
    {
        setting.Pool.ObjDestroy3(this.gameObject);
    }

    void ObjDestroy4()
    {
        setting.Pool.ObjDestroy4(this.gameObject);
    }

    void ObjDestroy5()
    {
        setting.Pool.ObjDestroy5(this.gameObject);
    }

    void ObjDestroy6()
    {
        setting.Pool.ObjDestroy6(this.gameObject);
    }
    void ObjDestroy7()
    {
        setting.Pool.ObjDestroy7(this.gameObject);
    }
    void ObjDestroy8()
    {
        setting.Pool.ObjDestroy8(this.gameObject);
    }
}
