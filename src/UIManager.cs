/*
 * Central access point for the HUD. Instance finds the UIManager in the scene on first use and
 * caches it. The methods update the bullet count, gun preview, aim overlay and the sound and blood
 * toggles, and the toggles also write their state into gameData. InitUI sets up the HUD from saved
 * data and sets isInit. Until then, SelectSound and SelectBlood apply the value passed in; after
 * it, they act as toggles.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    static UIManager _instance;
    public static UIManager Instance
    {
        get 
        {
            if (_instance==null)
            {
                _instance = FindObjectOfType<UIManager>();
            }
            return _instance;
        }
    }
    public GameObject AllUI;
    public Transform PhotoC;
    public Text Bulletnum;
    public Transform ReloadLoading;
    public UITween ReloadAnim;
    public Image photoview;

    public GameObject SetingUI;

    public GameObject PreviewPhoto;
    public Image previewphoto;

    public GameObject AimPlan;
    public Image Aimtype;
    public Image[] soundNF = new Image[2];
    public Image[] bloodNF = new Image[2];
    public Image gunPreview;
    public Sprite[] GunPreviews;

    public Image Effects;
    public Sprite[] EffectOF;
    public Sprite[] SelectSprite = new Sprite[2];
    public void UpdateGunPreview()
    {
        int i = GameManager.Instance.gameData.UseGun;
        float size = GetAllData.Guns[i].PreviewSize;
        gunPreview.sprite = GunPreviews[i];
        // Scale comes from the gun's PreviewSize. SetNativeSize then sizes the rect to the
        // sprite's pixels and leaves that scale as it is.
        gunPreview.rectTransform.localScale=new Vector3(size,size,1);
        gunPreview.SetNativeSize();
    }
    public void ShowPreviewPhoto(Sprite photo)
    {
        PreviewPhoto.SetActive(true);
        previewphoto.sprite = photo;
    }
    public void ClosePreview()
    {
        PreviewPhoto.SetActive(false);
    }

    public void CreatePhoto(Texture2D photo)
    {
    }
    public void StartAim(bool bol)
    {
        AimPlan.SetActive(bol);
        // AimId counts from 1, so AimId 1 selects AimType[0].
        Aimtype.sprite = GunModManager.instance.AimType[GameManager.Instance.shootcontrol.AimId-1];
    }

    bool isInit;
    public void InitUI()
    {
        Bulletnum.text = GameManager.Instance.shootcontrol.bulletball.ToString();
        SelectBlood(GameManager.Instance.gameData.isBlood);
        SelectSound(GameManager.Instance.gameData.isAudio);
        UpdateGunPreview();
        ButtonManager.Instance.MainCamera.InitAim();
        ButtonManager.Instance.AimCamera.InitAim();
        isInit = true;
    }
    public void SelectSound(bool bol)
    {
        // After init, passing the current value flips it. For example, isAudio true with true
        // passed becomes false, which sets the master volume to 0.
        if (GameManager.Instance.gameData.isAudio==bol && isInit)
        {
            bol = !bol;
        }
        GameManager.Instance.gameData.isAudio = bol;
      
        if (bol)
        {
            MasterAudio.MasterVolumeLevel = 1;
            soundNF[0].sprite = SelectSprite[0];
            soundNF[1].sprite = SelectSprite[3];
        }
        else
        {
            MasterAudio.MasterVolumeLevel = 0;
            soundNF[0].sprite = SelectSprite[1];
            soundNF[1].sprite = SelectSprite[2];
        }
    }
    public void SelectBlood(bool bol)
    {
        // Same toggle rule as SelectSound, applied to the blood setting, which CreateTargetEff in
        // ShootTest reads.
        if (GameManager.Instance.gameData.isBlood == bol && isInit)
        {
            bol = !bol;
        }

        GameManager.Instance.gameData.isBlood = bol;
       
        // The EffOFAnim tween plays on every call, including the first call made from InitUI.
        UITween.ShowTween("EffOFAnim");
        if (bol)
        {
       
            Effects.sprite = EffectOF[0];
        }
        else
        {
            Effects.sprite = EffectOF[1];
        }
    }
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
