/*
 * Shows one splash fragment. On activation it picks a random sprite, rotation and size, then waits
 * 0.15 s. After that it fades its alpha each frame and recycles itself once alpha drops to 0.1.
 * SetColor sets the tint from the bullet colour and restores that colour's alpha for reused
 * fragments.
 */
using UnityEngine;

/// <summary>
/// 破碎的一片
/// </summary>
public class EffSplash : Effectunit
{
    public float lifetime;
    private SpriteRenderer _sprite;
    Color defualcolor;
    public Color defualBule = Color.blue;
    public Color defualYellow = Color.yellow;
    public Color defualPink = Color.red;
    public Color defualGreen = Color.green;
    public Sprite[] _spriteType;
    bool isOK;
    public float speed=5f;
    float currtime;

    Color bai = new Color(1,1,1,0);
    /// <summary>
    /// 设置物体的颜色
    /// </summary>
    public override void SetColor(BulletColor color)
    {
        switch (color)
        {
            case BulletColor.Bule:
                _sprite.color = defualBule;
                break;
            case BulletColor.Green:
                _sprite.color = defualGreen;
                break;
            case BulletColor.Pink:
                _sprite.color = defualPink;
                break;
            case BulletColor.Yellow:
                _sprite.color = defualYellow;
                break;           
            // Unknown colours keep the current tint, including any faded alpha.
            default:
                break;
        }
        bai = new Color(_sprite.color.r, _sprite.color.g, _sprite.color.b, 0);
    }
    public override void ActivateEffect()
    {
        if (!isInit)
        {
            InitEffect();
             _sprite = GetComponent<SpriteRenderer>();
             defualcolor = _sprite.color;
        }
        _sprite.sprite = _spriteType[Random.Range(0, _spriteType.Length)];
        // Raising sortingOrder on every activation draws each reused fragment above the earlier
        // ones.
        _sprite.sortingOrder++;
        // Translate works in local space here, moving half a unit along negative local z before
        // the spin is applied.
        transform.Translate(Vector3.forward*-0.5f);
        transform.Rotate(0, 0, Random.Range(0, 360));
        // Uniform scale between 0.5 and 1 on x and y; z stays 1.
        float size = Random.Range(0.5f, 1f);
        transform.localScale=new Vector3(size, size, 1);
        this.isStart = true;

        //开启碎片动画
        Invoke("Startsp",0.15f);
    }

    public void Startsp()
    {
        mod.SetActive(true);
        isOK = true;
    }

    void Update()
    {
        if (!isStart || !isOK)
            return;
        Color col = _sprite.color;
        // Fades at speed per second; with speed 5 alpha goes from 1 to 0.1 in 0.18 s.
        col.a -= speed * Time.deltaTime;
        _sprite.color = col;
        if (_sprite.color.a <= 0.1)
        {
            isOK = false;
            RecveorEffect();
        }
    }
}
