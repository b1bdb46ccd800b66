/*
 * Flies a pooled bullet in a straight line toward the game's bullet target. It recycles the bullet
 * when it arrives, enters any trigger or outlives lifeTime. Recycling plays a sound, spawns a
 * tinted blood splash or a plain effect from the pools, and returns the bullet to EffManager.
 */
using UnityEngine;

public class BulletEff : Effectunit
{
    //子弹特效，子弹只有生命和飞行部分
    private Transform target;
	public BulletColor bulletcolor;

    private Vector3 _moveDistance;
    private float time;
    private float currtime;

    public float lifeTime=2f;
    public float speed=5f;
    public int[] effindexs = new int[3];

    public override void ActivateEffect()
    {
        if (!isInit)
            {
                InitEffect();
                // The target transform is read only on the first activation and reused after that.
                target = GameManager.Instance.BulletTarget.transform;
            }
            this.currtime = 0;
            time = Time.time;
            mod.SetActive(true);
        transform.Rotate(0, 0, Random.Range(0, 360));
        this.isStart = true;
        _moveDistance = target.position - transform.position;
        _moveDistance = _moveDistance.normalized;
    }

    void FixedUpdate()
    {
        if (isStart)
        {
            transform.position += _moveDistance*speed*Time.deltaTime;
            // Arrival means being within one step of travel: at speed 5 and a 0.02 s fixed step,
            // that is 0.1 units.
            if (Vector3.Distance(transform.position,target.position)<=speed*Time.deltaTime)
            {
                RecoverBullet();
            }
            // Lifetime advances in 0.1 s ticks, so lifeTime 2 ends after 20 ticks, about 2 s.
            if (time <= Time.time - 0.1f)
            {
                time = Time.time;
                this.currtime += 0.1f;
                if (this.currtime >= this.lifeTime)
                {
                    RecoverBullet();
                }
            }
        }
    }

    void OnTriggerEnter(Collider coll)
    {
        RecoverBullet();
    }

    public void RecoverBullet()
    {
		if(GameManager.Instance.gameData.isBlood){
		    DarkTonic.MasterAudio.MasterAudio.PlaySound("液体彩蛋爆炸声");
			// Range with int arguments excludes 2, so only effindexs[0] and effindexs[1] are ever
			// picked.
			int ran = UnityEngine.Random.Range(0,2);
		Object.Instantiate(GunModManager.instance.Bloods[effindexs[ran]],transform.position,Quaternion.identity);
		Effectunit eff = EffManager.instance.MoveActivateEffect(2, transform);
			eff.SetColor(bulletcolor);
		}
		else{
		    DarkTonic.MasterAudio.MasterAudio.PlaySound("关特效的音效");
		EffManager.instance.MoveActivateEffect(10,transform);
		}
        RecveorEffect();
    }


    public void CreateSplash()
    {
    }
}
