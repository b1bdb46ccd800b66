// The host's part: builds the game's scenes in code, as the Unity editor would have saved them,
// with blank placeholder sprites and clips instead of art.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder recreates one scene's objects and wiring in code; Built gives Program.Find a name
/// lookup that also reaches inactive objects.
/// </summary>
public static class Scenes
{
    /// <summary>The objects built for the current scene by name, inactive ones too.</summary>
    public static readonly Dictionary<string, GameObject> Built = new Dictionary<string, GameObject>();

    /// <summary>
    /// Gun index order: GameManager.GunModels and UIManager.GunPreviews are both built from this
    /// array, so gameData.UseGun picks the same gun in each, e.g. 5 is M4.
    /// </summary>
    public static readonly string[] GunNames = { "M9", "G18", "DesertEagle", "MP5", "UZI", "M4", "Ak47", "G36", "M21", "M40A3" };

    /// <summary>
    /// Runs parallel to GunNames; DesertEagle, MP5 and UZI (indices 2 to 4) share the plain
    /// ReloadSound.
    /// </summary>
    static readonly Type[] ReloadSounds =
    {
        typeof(M9ReloadSound), typeof(G18ReloadSound), typeof(ReloadSound), typeof(ReloadSound), typeof(ReloadSound),
        typeof(M4ReloadSound), typeof(Ak47ReloadSound), typeof(G36ReloadSound), typeof(M21ReloadSound), typeof(M40A3ReloadSound)
    };

    public static void Register()
    {
        // Each name is handed to the host together with a builder that runs when that scene loads.
        Scene("MainMenu", MainMenu);
        Scene("GameMainScene", GameMainScene);
        // The Loading scene holds only a LoadingScript; its Start loads whatever scene
        // LoadingScript.LoadScene asked for.
        Scene("Loading", () => Make("LoadingScript").AddComponent<LoadingScript>());
        Scene("InitScene", () => { });
        Scene("Tweens", Tweens);
    }

    static void Scene(string name, Action build)
    {
        Host.Scene(name, () =>
        {
            // Clearing first keeps names from the previous scene out of Find's fallback.
            Built.Clear();
            build();
        });
    }

    /// <summary>
    /// With ui set, the object gets a RectTransform. A repeated name overwrites the earlier Built
    /// entry, so the fallback lookup reaches only the last object made with it.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool ui = false)
    {
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.transform.parent = parent;
        Built[name] = go;
        return go;
    }

    /// <summary>
    /// Deactivated after creation, so any child later made under it is inactive in the hierarchy
    /// too.
    /// </summary>
    static GameObject Hidden(string name, Transform parent = null, bool ui = false)
    {
        var go = Make(name, parent, ui);
        go.SetActive(false);
        return go;
    }

    static Sprite Blank(string name, int width = 64, int height = 64)
    {
        // The rect covers the whole texture with a centred pivot; Describe prints its size, e.g.
        // 64x64 by default.
        return Sprite.Create(new Texture2D(width, height) { name = name }, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
    }

    static Image UIImage(string name, Transform parent)
    {
        return Make(name, parent, true).AddComponent<Image>();
    }

    /// <summary>
    /// The tween's hidden pose is not set here; UITween captures it from the transform at its first
    /// Show or Hide. A showTime of 0 keeps it shown until it is hidden.
    /// </summary>
    static UITween Tween(string name, Transform parent, Vector3 showPos, Vector3 showRota, Vector3 showScale, float showTime = 0)
    {
        var tween = Make(name, parent, true).AddComponent<UITween>();
        tween.ShowPos = showPos;
        tween.ShowRota = showRota;
        tween.ShowScale = showScale;
        tween.showTime = showTime;
        return tween;
    }

    static void MainMenu()
    {
        var main = Make("GameMain").AddComponent<GameMain>();
        main.MiddleInfo = Make("MiddleInfo", null, true).AddComponent<Text>();
        var buttons = Make("ButtonManager").AddComponent<ButtonManager>();
        buttons.SelectSprite = new[] { Blank("SoundOn"), Blank("SoundOff") };
        buttons.Soundimage = UIImage("SoundButton", null);
        Make("GunModel").AddComponent<RotationScript>().isRotation = true;
        var prefabs = Hidden("Prefabs");
        // ExitPrompt sits under the hidden Prefabs object, so it starts inactive and Program.Find
        // reaches it only through Built.
        Make("ReckonTime").AddComponent<ReckonTime>().ExitOBJ = Make("ExitPrompt", prefabs.transform, true);
    }

    static void GameMainScene()
    {
        var prefabs = Hidden("Prefabs");
        var manager = Make("GameManager").AddComponent<GameManager>();
        manager.BulletTarget = Make("BulletTarget");
        // Same point, z 30, as BulletTargetPos below, which is wired to this transform.
        manager.BulletTarget.transform.position = new Vector3(0, 0, 30);
        manager.BGpreparePos = Make("BGpreparePos").transform;
        manager.BGpreparePos.position = new Vector3(0, -100, 0);
        manager.CameraView = Make("Test").AddComponent<Test>();
        manager.CameraView.mat = new Material { name = "CameraPicture" };
        // One entry per gun in GunNames order; all of them start hidden, and GameManager.Start
        // activates the one at UseGun.
        manager.GunModels = new ShootTest[GunNames.Length];
        for (int i = 0; i < GunNames.Length; i++)
        {
            manager.GunModels[i] = Gun(i);
        }

        var effects = Make("EffManager").AddComponent<EffManager>();
        // EffectBase index order matters: Muzzle 0, Muzzle2 1, Splash 2, TargetEff 3, Photo 4, the
        // bullets 5 to 8, HitEff 9, NoBloodEff 10.
        effects.EffectBase.Add(Effect<MuzzleFPS>("Muzzle", prefabs));
        effects.EffectBase.Add(Effect<MuzzleFPS>("Muzzle2", prefabs));
        var splash = Effect<EffSplash>("Splash", prefabs);
        splash.AddComponent<SpriteRenderer>();
        splash.GetComponent<EffSplash>()._spriteType = new[] { Blank("Splash0"), Blank("Splash1") };
        effects.EffectBase.Add(splash);
        effects.EffectBase.Add(Effect<Effectunit>("TargetEff", prefabs));
        var photo = Effect<PhotoEff>("Photo", prefabs);
        photo.GetComponent<PhotoEff>().phpsprite = UIImage("PhotoImage", photo.transform);
        effects.EffectBase.Add(photo);
        // Enum.GetValues yields the colours in value order, so Bule, Green, Pink and Yellow become
        // entries 5, 6, 7 and 8, the indices listed in each gun's bulletcolors.
        foreach (BulletColor color in Enum.GetValues(typeof(BulletColor)))
        {
            var bullet = Effect<BulletEff>("Bullet" + color, prefabs);
            bullet.GetComponent<BulletEff>().bulletcolor = color;
            // Indices 0 to 2 are Muzzle, Muzzle2 and Splash in EffectBase.
            bullet.GetComponent<BulletEff>().effindexs = new[] { 0, 1, 2 };
            bullet.GetComponent<BulletEff>().speed = 40f;
            effects.EffectBase.Add(bullet);
        }
        effects.EffectBase.Add(Effect<Effectunit>("HitEff", prefabs));
        effects.EffectBase.Add(Effect<Effectunit>("NoBloodEff", prefabs));
        // Must follow the last Add so there is one count per entry: 11 entries, each set to 3.
        effects.EffectRAMnum = new int[effects.EffectBase.Count];
        Array.Fill(effects.EffectRAMnum, 3);

        var mods = Make("GunModManager").AddComponent<GunModManager>();
        mods.Bloods = new[] { Make("Blood0", prefabs.transform), Make("Blood1", prefabs.transform), Make("Blood2", prefabs.transform) };
        mods.AimType = new[] { Blank("Scope1"), Blank("Scope2") };

        var allUI = Make("AllUI", null, true);
        var ui = Make("UIManager").AddComponent<UIManager>();
        ui.AllUI = allUI;
        ui.PhotoC = Make("PhotoC", allUI.transform, true).transform;
        ui.Bulletnum = Make("Bulletnum", allUI.transform, true).AddComponent<Text>();
        ui.ReloadLoading = Make("ReloadLoading", allUI.transform, true).transform;
        ui.ReloadAnim = Tween("ReloadBar", ui.ReloadLoading, Vector3.zero, Vector3.zero, Vector3.one);
        // Set before any Show, so UITween captures scale (0, 1, 1) as the hidden pose and the bar
        // grows along x to its shown scale of one.
        ui.ReloadAnim.transform.localScale = new Vector3(0, 1, 1);
        ui.photoview = UIImage("PhotoView", allUI.transform);
        // Hidden, so the sound and blood buttons made under it start inactive.
        ui.SetingUI = Hidden("SetingUI", allUI.transform, true);
        ui.soundNF = new[] { UIImage("SoundOnButton", ui.SetingUI.transform), UIImage("SoundOffButton", ui.SetingUI.transform) };
        ui.bloodNF = new[] { UIImage("BloodOnButton", ui.SetingUI.transform), UIImage("BloodOffButton", ui.SetingUI.transform) };
        ui.SelectSprite = new[] { Blank("SoundSelected"), Blank("SoundUnselected"), Blank("MuteSelected"), Blank("MuteUnselected") };
        ui.Effects = UIImage("BloodIcon", ui.SetingUI.transform);
        ui.EffectOF = new[] { Blank("BloodOn"), Blank("BloodOff") };
        ui.PreviewPhoto = Hidden("PreviewPhoto", allUI.transform, true);
        ui.previewphoto = UIImage("PreviewImage", ui.PreviewPhoto.transform);
        ui.AimPlan = Hidden("AimPlan", allUI.transform, true);
        ui.Aimtype = UIImage("Aimtype", ui.AimPlan.transform);
        ui.gunPreview = UIImage("GunPreview", allUI.transform);
        // Ten 256x128 previews in GunNames order, e.g. "M4Preview" at index 5.
        ui.GunPreviews = Array.ConvertAll(GunNames, name => Blank(name + "Preview", 256, 128));
        // These four tweens are kept in no field and are meant to be reached by name, e.g. through
        // UITween.ShowTween, which uses GameObject.Find and so finds only active objects.
        Tween("DropPos", allUI.transform, new Vector3(0, -50, 0), Vector3.zero, Vector3.one);
        Tween("DropRota", allUI.transform, Vector3.zero, new Vector3(0, 0, 30), Vector3.one);
        Tween("AKBullet", allUI.transform, new Vector3(0, 20, 0), Vector3.zero, Vector3.one);
        // showTime 0.5: after Show it starts hiding again half a second later.
        Tween("EffOFAnim", allUI.transform, Vector3.zero, Vector3.zero, new Vector3(1.2f, 1.2f, 1), 0.5f);
        Make("FireButton", allUI.transform, true).AddComponent<FireButtonScript>();

        var buttons = Make("ButtonManager").AddComponent<ButtonManager>();
        // Both cameras start at (0, 1, -10) with the same MinDis and MaxDis.
        buttons.MainCamera = AimCamera("MainCamera", -6, -2);
        buttons.AimCamera = AimCamera("AimCamera", -6, -2);

        var distance = Make("BulletTargetPos").AddComponent<TargetDistance>();
        distance.transform.position = new Vector3(0, 0, 30);
        distance.Targetpos = manager.BulletTarget.transform;
        distance.MinDis = 10;
        distance.MaxDis = 50;
        distance.dis = Make("DistanceSlider", allUI.transform, true).AddComponent<Slider>();
        // The slider starts at the midpoint; the distance limits are 10 and 50.
        distance.dis.value = 0.5f;
    }

    /// <summary>
    /// The model is hidden and holds the clips, the reload sound chosen by index, and the ShootTest
    /// that refers to them.
    /// </summary>
    static ShootTest Gun(int i)
    {
        var model = Hidden(GunNames[i]);
        // World position of the child, set after it is parented.
        Make(GunNames[i] + "EffPos", model.transform).transform.position = new Vector3(0.3f, -0.2f, 1);
        var anim = model.AddComponent<Animation>();
        anim.AddClip(new AnimationClip { length = 0.5f }, "draw");
        anim.AddClip(new AnimationClip { length = 0.3f }, "fire");
        anim.AddClip(new AnimationClip { length = 1.5f }, "reload");
        model.AddComponent(ReloadSounds[i]);
        var gun = model.AddComponent<ShootTest>();
        gun.anim = anim;
        gun.bulletcolors = new List<int> { 5, 6, 7, 8 };
        // Alternates between the two muzzle effects: even guns (M9, DesertEagle, ...) use 0 and
        // odd ones (G18, MP5, ...) use 1.
        gun.Effindex = i % 2;
        gun.ReloadTime = 2f;
        return gun;
    }

    static GameObject Effect<T>(string name, GameObject prefabs) where T : Effectunit
    {
        // Parented under the hidden Prefabs object, so every effect starts inactive.
        var go = Make(name, prefabs.transform);
        go.AddComponent<T>();
        return go;
    }

    static AimScript AimCamera(string name, float minDis, float maxDis)
    {
        var go = Make(name);
        go.transform.position = new Vector3(0, 1, -10);
        go.AddComponent<Camera>();
        var aim = go.AddComponent<AimScript>();
        aim.MinDis = minDis;
        aim.MaxDis = maxDis;
        return aim;
    }

    static void Tweens()
    {
        var basics = Make("Basics").AddComponent<Basics>();
        basics.cubeA = Make("CubeA").transform;
        basics.cubeA.position = new Vector3(-2, 0, 0);
        basics.cubeB = Make("CubeB").transform;
        basics.cubeB.position = new Vector3(2, 0, 0);
        Make("Sequences").AddComponent<Sequences>().target = Make("Target").transform;
        var camera = Make("Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<OrthoCameraSetter>();
        // CopyFrom has a non-default position, rotation and scale, while CopyTo keeps the
        // defaults, so a copy between them shows up in Describe.
        var from = Make("CopyFrom");
        from.transform.position = new Vector3(1, 2, 3);
        from.transform.eulerAngles = new Vector3(0, 90, 0);
        from.transform.localScale = new Vector3(2, 2, 2);
        from.AddComponent<CopyPos>();
        Make("CopyTo").AddComponent<CopyPos>();
    }
}
