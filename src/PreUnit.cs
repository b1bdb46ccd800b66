using UnityEngine;
/// <summary>
/// 预制件内容类，需要控制预制件
/// </summary>
public class PreUnit : MonoBehaviour
{
    /// <summary>
    /// Pool index, set through SetTypeNumber; EffManager uses it to pick the pool on recovery.
    /// </summary>
    public int typenum = 0;
    public int index;
    [HideInInspector]
    public GameObject mod;
    [HideInInspector]
    public Vector3 OriginScale;
    /// <summary>
    /// 特效是否开始
    /// </summary>
    public bool isStart = false;
    /// <summary>
    /// 是否初始化啦
    /// </summary>
    public bool isInit = false;
    /// <summary>
    /// 设置类型编号
    /// </summary>
    public virtual void SetTypeNumber(int type)
    {

    }



    /// <summary>
    /// Overloads with more numbers do nothing here; only the single-number form is overridden in
    /// Effectunit.
    /// </summary>
    public virtual void SetTypeNumber(int type, int type2)
    {

    }

    public virtual void SetTypeNumber(int type, int type2, int type3)
    {

    }

    public virtual void SetTypeNumber(int type, int type2, int type3, int type4)
    {
    }
     /// <summary>
    /// 初始化预制件参数
    /// </summary>
    public virtual void InitUnit()
    {

    }


    /// <summary>
    /// 隐藏预制件单元
    /// </summary>
    public virtual void HideUnit()
    {

    }

    /// <summary>
    /// 激活预制件单元
    /// </summary>
    public virtual void ActivateUnit()
    {

    }


    /// <summary>
    /// 回收预制件单元
    /// </summary>
    public virtual void RecveorUnit()
    {

    }
}
