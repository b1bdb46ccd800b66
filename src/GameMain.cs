using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主菜单管理器: the chosen gun and the saved settings of the menu scene.
/// </summary>
public class GameMain : MonoBehaviour
{
    static GameMain _instance;
    public GDEUserDataData gameData;
    /// <summary>
    /// UseGun when the menu opened; BackGameScene returns to it.
    /// </summary>
    public int InitGun;
    public GameState gamestate = GameState.Loading;
    public Text MiddleInfo;

    public static GameMain Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameMain>();
            }
            return _instance;
        }
    }

    void Start()
    {
        gameData = GetAllData.GameData[0];
        InitGun = gameData.UseGun;
        ShowMiddleInfo();
        ButtonManager.Instance.OFSound(1);
        gamestate = GameState.Ready;
    }

    public void SaveGunInfo()
    {
        PlayerPrefs.Save();
    }

    public void ShowMiddleInfo()
    {
        MiddleInfo.text = GetAllData.Guns[gameData.UseGun].GunName;
    }

    /// <summary>
    /// 选枪, called by the menu's gun buttons.
    /// </summary>
    public void SelectGun(int gun)
    {
        gameData.UseGun = gun;
        ShowMiddleInfo();
    }
}
