/*
 * Handlers for UI buttons: they toggle sound, reset saved data, move between scenes, switch
 * aiming, and take, preview and share screenshots. The static Instance finds the scene's
 * ButtonManager the first time it is needed and caches it. Before each scene change the current
 * game data and gun info are saved. A capture runs through CutPhoto, then CaptureCamera, then
 * WaitUpdatePhoto. The isCaupt flag blocks a new capture until the previous preview exists, and
 * photoNum holds the preview effects.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine.UI;
using Sw;
using UnityEngine.SceneManagement;
using DarkTonic.MasterAudio;

public class ButtonManager : MonoBehaviour
{

    /// <summary>
    /// Cache behind Instance. A destroyed object compares equal to null in Unity, so the lookup
    /// runs again after the object is destroyed.
    /// </summary>
    static ButtonManager _instance;
    /// <summary>
    /// Index 0 is the icon shown while audio is on, and index 1 the icon shown while it is off.
    /// </summary>
    public Sprite[] SelectSprite;
    public Image Soundimage;

    public Sprite[] WatchADSprite;
    public Image Buttonimage;

    public AimScript MainCamera;
    public AimScript AimCamera;
    public bool isAim = false;

    private bool isCaupt = false;

    public Texture2D CurPhoto;

    public static ButtonManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<ButtonManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Applies the stored isAudio flag to the master volume without changing the flag. The icon is
    /// updated only when b is 1, and any other value leaves it as it is.
    /// </summary>
    public void OFSound(int b)
    {
        if (GetAllData.GameData[0].isAudio)
        {
            MasterAudio.MasterVolumeLevel = 1;
            if (b == 1)
            {
                Soundimage.sprite = SelectSprite[0];
            }
        }
        else
        {
            MasterAudio.MasterVolumeLevel = 0;
            if (b == 1)
            {
                Soundimage.sprite = SelectSprite[1];
            }
        }
    }

    /// <summary>
    /// Clears the first GameData record, every PlayerPrefs key and each gun record, then redraws
    /// the info panel through GameMain, so a GameMain must exist in the scene.
    /// </summary>
    public void ResetData()
    {
        MasterAudio.PlaySound("点击音效");
        GetAllData.GameData[0].ResetAll();
        PlayerPrefs.DeleteAll();
        foreach (GDEGunClassData gunData in GetAllData.Guns)
        {
            gunData.ResetAll();
        }
        GameMain.Instance.ShowMiddleInfo();
    }

    //开关声音
    public void OFSound()
    {
        MasterAudio.PlaySound("点击音效");
        // Flips the stored flag and keeps the volume and the icon in step with it: on gives volume
        // 1 and sprite 0, off gives volume 0 and sprite 1.
        if (!GetAllData.GameData[0].isAudio)
        {
            GetAllData.GameData[0].isAudio = true;
            MasterAudio.MasterVolumeLevel = 1;
            Soundimage.sprite = SelectSprite[0];
        }
        else
        {
            GetAllData.GameData[0].isAudio = false;
            MasterAudio.MasterVolumeLevel = 0;
            Soundimage.sprite = SelectSprite[1];
        }
    }


    public void MoreGame()
    {
        MasterAudio.PlaySound("点击音效");

        MoreGameButton.OpenMoreGames();
        // The analytics event records the name of the scene the button was pressed in.
        GoogleAnalyticsV4.instance.LogEvent("MoreGame", Application.loadedLevelName, " ", 0);
    }


    public void OpenFaceBook()
    {
        MasterAudio.PlaySound("点击音效");
        Application.OpenURL("https://www.facebook.com/ZallalinGames");
        GoogleAnalyticsV4.instance.LogEvent("OpenFaceBook", Application.loadedLevelName, " ", 0);
    }

    public void OpenTwitter()
    {
        MasterAudio.PlaySound("点击音效");
        Application.OpenURL("https://twitter.com/gamestrimco");
        GoogleAnalyticsV4.instance.LogEvent("OpenTwitter", Application.loadedLevelName, " ", 0);
    }


    /// <summary>
    /// Saves through GameMain before loading, because the scene change discards its unsaved state.
    /// </summary>
    public void BackGameInit()
    {
        MasterAudio.PlaySound("点击音效");
        GetAllData.SaveGameData(GameMain.Instance.gameData);
        GameMain.Instance.SaveGunInfo();
        LoadingScript.LoadScene("InitScene", "Loading");
    }

    public void ApperGameScene()
    {
        MasterAudio.PlaySound("点击音效");
        GetAllData.SaveGameData(GameMain.Instance.gameData);
        GameMain.Instance.SaveGunInfo();
        LoadingScript.LoadScene("GameMainScene", "Loading");
    }

    /// <summary>
    /// Used from the in-game scene, so it saves through GameManager rather than GameMain. It stops
    /// the webcam texture if one is running before leaving.
    /// </summary>
    public void ApperMinMenu()
    {
        MasterAudio.PlaySound("点击音效");
        GetAllData.SaveGameData(GameManager.Instance.gameData);
        if (GameManager.Instance.webTex != null)
            GameManager.Instance.webTex.Stop();
        StartCoroutine(StopCrame());
    }

    public void BackGameScene()
    {
        // Puts back the gun held when the scene opened, so the save in ApperGameScene stores that
        // gun rather than the one selected now.
        GameMain.Instance.gameData.UseGun = GameMain.Instance.InitGun;
        ApperGameScene();
    }

    /// <summary>
    /// Saves gun info, then waits one frame before loading the main menu.
    /// </summary>
    IEnumerator StopCrame()
    {
        GameManager.Instance.SaveGunInfo();
        yield return 0;
        LoadingScript.LoadScene("MainMenu", "Loading");
    }

    public void OpenSeting(bool bol)
    {
        MasterAudio.PlaySound("点击音效");
        UIManager.Instance.SetingUI.SetActive(bol);

        // Saves on every open and close of the settings panel, so changes made there persist.
        GetAllData.SaveGameData(GameManager.Instance.gameData);
    }
    public void SetSound(bool bol)
    {
        MasterAudio.PlaySound("点击音效");
        UIManager.Instance.SelectSound(bol);
    }
    public void SetBloodd(bool bol)
    {
        MasterAudio.PlaySound("点击音效");
        UIManager.Instance.SelectBlood(bol);
    }

    void Update()
    {

    }

    //点击换子弹
    public void ClickReloadBullet()
    {
        MasterAudio.PlaySound("点击音效");
        GameManager.Instance.shootcontrol.ReloadButton();
    }

    /**点击开镜 */
    public void ClickStartAim()
    {
        MasterAudio.PlaySound("点击音效");
        if (!isAim)
        {
            isAim = true;
        }
        else
        {
            isAim = false;
        }
        if (GameManager.Instance.shootcontrol.AimId <= 0)
        {
            // 关闭倍数开镜
            MainCamera.AimStart(isAim);

        }
        else
        {
            MainCamera.gameObject.SetActive(!isAim);
            UIManager.Instance.StartAim(isAim);
        }
        AimCamera.AimStart(isAim);
    }

    /** 关闭照片预览 */
    public void BackGame()
    {
        MasterAudio.PlaySound("点击音效");
        UIManager.Instance.ClosePreview();
    }

    /** 打开画廊 */
    public void GetImageFromGallery()
    {
        MasterAudio.PlaySound("点击音效");
        AndroidCamera.Instance.GetImageFromGallery();
        AndroidNativeUtility.Instance.RunPackage("com.android.gallery3d");
    }

    /// <summary>
    /// Preview effects in the order they were created. RemovePhoto recovers the first (oldest) one
    /// and drops it, and does nothing when the list is empty.
    /// </summary>
    public List<Effectunit> photoNum = new List<Effectunit>();
    public void RemovePhoto()
    {
        if (photoNum.Count > 0)
        {
            photoNum[0].RecveorEffect();
            photoNum.RemoveAt(0);
        }
    }

    // 分享照片
    public void ShareImage()
    {
        Debug.Log("调用分享软件");
        MasterAudio.PlaySound("点击音效");
        AndroidSocialGate.StartShareIntent("Share", "Let’s share!", CurPhoto, "");
    }

    /// <summary>
    /// Clears the previous preview, hides all UI, waits for the end of the frame, then reads the
    /// rect into a new RGB texture, so the image holds the rendered scene without UI. It saves the
    /// image to the gallery, restores the UI, waits a frame, and hands off to WaitUpdatePhoto.
    /// </summary>
    IEnumerator CaptureCamera(Camera camera, Rect rect)
    {
        isCaupt = true;
        RemovePhoto();
        yield return 0;
        UIManager.Instance.AllUI.SetActive(false);
        // ReadPixels needs the frame to have finished rendering, and the UI hidden a frame earlier
        // is gone from it.
        yield return new WaitForEndOfFrame();
        // 创建一个图片大小的存储器
        CurPhoto = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        //* 截取屏幕里的图片 */  
        CurPhoto.ReadPixels(rect, 0, 0);
        CurPhoto.Apply();
        DateTime dateTimeNow = DateTime.Now;
        // The timestamp goes down to seconds and is used as the gallery file name.
        String filename = "Screenshot_" + dateTimeNow.ToString("yyyy-MM-dd-HH-mm-ss");
        //* 保存图片 */  
        AndroidCamera.Instance.SaveImageToGallery(CurPhoto, filename);
        Debug.Log(string.Format("截屏了一张照片:{0}", filename));

        UIManager.Instance.AllUI.SetActive(true);
        yield return 0;
        StartCoroutine(WaitUpdatePhoto(CurPhoto, camera.pixelRect));
        //* 返回图片 */  
        yield return CurPhoto;
    }

    /// <summary>
    /// After one frame it takes effect 4 from EffManager at the origin, gives it CurPhoto and the
    /// rect, and records it. Only here is isCaupt cleared, so the next capture waits until the
    /// preview exists.
    /// </summary>
    public IEnumerator WaitUpdatePhoto(Texture2D tt, Rect rect)
    {
        yield return 0;
        Effectunit eff = EffManager.instance.MoveActivateEffect(4, Vector3.zero, Quaternion.identity);
        eff.SetPhoto(CurPhoto, rect);
        photoNum.Add(eff);
        isCaupt = false;
    }


    /// <summary>
    /// The shutter sound plays even when a capture is already running and the press is ignored.
    /// </summary>
    public void CutPhoto()
    {
        MasterAudio.PlaySound("拍照快门声");
        if (isCaupt) return;
        Camera camer = MainCamera.GetComponent<Camera>();
        // Captures the main camera's pixel rect, which is also passed on as the size for the
        // preview.
        StartCoroutine(CaptureCamera(camer, camer.pixelRect));
    }

    /// <summary>
    /// Reads the whole screen into a texture and encodes it to PNG before compressing, so the bytes
    /// written to disk come from the uncompressed pixels. Any exception is logged and null is
    /// returned.
    /// </summary>
    Texture2D OnScreenCapture()
    { // 截屏
        try
        {
            //从屏幕左下角开始截屏 
            //* 这里读取手机的分辨率 允许在每一个安卓机上运行 */  
            int width = Screen.width;
            int height = Screen.height;
            //创建显示图层大小的2D纹理 
            Texture2D screenCapture = new Texture2D(width, height, TextureFormat.RGB24, false);
            //获取屏幕上的像素并存储在RAM里  
            screenCapture.ReadPixels(new Rect(0, 0, width, height), 0, 0, true);
            byte[] byt = screenCapture.EncodeToPNG();
            //图片进行压缩  
            screenCapture.Compress(false);
            //* 重新编辑2D纹素 */  
            screenCapture.Apply();
            String filePath = null;
            // On mobile, a file left at the old path is moved into the target directory, and then
            // the new bytes are written over the target path.
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                filePath = Application.persistentDataPath + "screenShotFileName.png";
                String oldPath = filePath;
                String newPath = "/mnt/sdcard/norrador";
                if (!System.IO.Directory.Exists(newPath))
                {
                    System.IO.Directory.CreateDirectory(newPath);
                }
                newPath = newPath + "/screenShotFileName.png";
                if (System.IO.File.Exists(oldPath))
                {
                    System.IO.File.Move(oldPath, newPath);
                }
                filePath = newPath;
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                filePath = Application.dataPath;
                // In the editor, replacing the "/Assets" segment puts the file in the project root
                // beside the Assets folder.
                filePath = filePath.Replace("/Assets", "/screenShotFileName.png");
            }
            //截图保存的地方 
            //Application.persistentDataPath变量存储的路径:/data/data/xxx.xxx.xxx/files 
            System.IO.File.WriteAllBytes(filePath, byt);
            return screenCapture;
        }
        catch (System.Exception ex)
        {
            Debug.Log("ScreenCaptrueError:" + ex);
        }
        return null;
    }

}
