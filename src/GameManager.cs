using System.Collections;
using GameDataEditor;
using UnityEngine;

/// <summary>
/// 游戏场景管理器: holds the saved data and the chosen gun, loads the effect pools, then starts the
/// UI and the camera picture.
/// </summary>
public class GameManager : MonoBehaviour
{
    static GameManager _instance;
    public GDEUserDataData gameData;
    public ShootTest shootcontrol;
    /// <summary>
    /// One inactive gun model per gun, in gun order; the one at gameData.UseGun is activated.
    /// </summary>
    public ShootTest[] GunModels;
    public GameObject BulletTarget;
    public Transform BGpreparePos;
    public Test CameraView;
    public WebCamTexture webTex;

    public static GameManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameManager>();
            }
            return _instance;
        }
    }

    IEnumerator Start()
    {
        gameData = GetAllData.GameData[0];
        shootcontrol = GunModels[gameData.UseGun];
        shootcontrol.gameObject.SetActive(true);
        yield return StartCoroutine(EffManager.instance.LoadEffect());
        UIManager.Instance.InitUI();
        yield return StartCoroutine(CameraView.CallCamera());
        webTex = CameraView.webTex;
    }

    /// <summary>
    /// The gun records save each change in PlayerPrefs; this writes them to disk.
    /// </summary>
    public void SaveGunInfo()
    {
        PlayerPrefs.Save();
    }
}
