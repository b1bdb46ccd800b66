/// <summary>
/// Entry of ReckonTime.CacheGun.
/// </summary>
[System.Serializable]
public class GunInfo
{
}
