/*
 * Base for pooled effects. A unit initialises itself lazily on its first hide or activation and
 * shows or hides its own game object. When recycled, it hides itself and returns to the EffManager
 * pool chosen by typenum. The empty virtuals are hooks that subclasses override.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 特效单位，具体的特效部分逻辑需要继承他
/// </summary>
public class Effectunit : PreUnit
{
    [HideInInspector]
	public Rigidbody2D rigidbody;
    public Image phpsprite;
	/// <summary>
	/// 设置特效编号 ， 由于需要自行创建特效 所有需要知道自身编号
	/// </summary>
    public override void SetTypeNumber(int type)
    {
        // EffManager.RecoverEffect uses typenum as the pool index, so it must match the pool that
        // created the unit.
        typenum = type;
    }

    /// <summary>
    /// 重置力的状态
    /// </summary>
    public void InitRigRigidbody()
	{
		if(rigidbody)	{
			
			rigidbody.velocity = Vector2.zero;
		}
	}

    public virtual void SetColor(BulletColor color)
    {
        
    }

    public virtual void SetEffSize(float size)
    {
        
    }

    public virtual void UpdatePos(float ratio)
    {

    }

    public virtual void PuaseEff()//暂停
    {

    }

    public virtual void PlayHitSound()
    {

    }

    public virtual void StartPPAnim(float beforehp, float hps)
    {

    }

    public virtual void ShowText(string te)
    {

    }

    public virtual void SetPhoto(Texture2D photo, Rect rect)
    {

    }

    public virtual void SetTarget(Image targ)
    {

    }

    public virtual void HideEffect()
    {
        if (!isInit)
        {
            InitEffect();
        }
        // Detaching lets a unit that was parented elsewhere be parked freely at the prepare
        // position.
        transform.parent = null;
        isStart = false;
        mod.SetActive(false);
    }
    public virtual void ActivateEffect()
    {
        if (!isInit)
        {
            InitEffect();
        }
        // Zeroing velocity stops a reused body from keeping its last motion.
        InitRigRigidbody();
        isStart = true;
        mod.SetActive(true);
    }

    public virtual void ActivateEffect(float power)
    {
       
    }

    /// <summary>
    /// 初始化特效
    /// </summary>
    public virtual void InitEffect()
    {
        mod = gameObject;
        OriginScale = mod.transform.localScale;
        isInit = true;
        InitTrigger();
    }
    /// <summary>
    /// 初始化触发器
    /// </summary>
    public virtual void InitTrigger()
    {
        
    }
    /// <summary>
    /// 回收物体
    /// </summary>
    public virtual void RecveorEffect()
    {
        // Hides first, then returns to the pool, which also parks the unit at the prepare
        // position.
        HideEffect();
        EffManager.instance.RecoverEffect(this);
    }

}
