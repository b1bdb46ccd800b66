using UnityEngine;

/// <summary>
/// Holds the blood prefabs and the scope sprites of the game scene.
/// </summary>
public class GunModManager : MonoBehaviour
{
    static GunModManager _instance;
    public GameObject[] Bloods;
    public Sprite[] AimType;

    public static GunModManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GunModManager>();
            }
            return _instance;
        }
    }
}
