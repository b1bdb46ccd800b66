/// <summary>
/// 子弹颜色, picks the splash colour in EffSplash.SetColor.
/// </summary>
public enum BulletColor
{
    Bule,
    Green,
    Pink,
    Yellow
}
