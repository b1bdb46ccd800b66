/*
 * Drives the main game scene through its button manager and UI manager and checks what the player
 * sees and what gets saved: photo capture and its previews, sharing and the gallery, the settings
 * panel, start-up state and leaving for the menu. Every test inherits a cleared engine and a
 * temporary data folder from SceneTest. Each test acts by calling scene objects directly or by
 * sending Command lines, and advances time with Host. It then reads results back from scene
 * objects, from files under the persistent data path and from the captured console Output.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using DarkTonic.MasterAudio;
using GameDataEditor;
using StandIn;
using UnityEngine;
using Xunit;

public class GameUiTests : SceneTest
{
    /// <summary>
    /// Preferences are read back from this JSON file under the per-test persistent data path, so a
    /// test sees only its own saves.
    /// </summary>
    static string PrefsFile => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

    static string Gallery => Path.Combine(Application.persistentDataPath, "Gallery");

    /// <summary>
    /// Reads the file from disk on each call, so it shows what was last saved rather than live
    /// values, and File.ReadAllText throws if nothing has been saved yet.
    /// </summary>
    static Dictionary<string, string> SavedPrefs()
    {
        return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(PrefsFile));
    }

    /// <summary>
    /// Counts the captured output lines that contain the text, so a repeated log line is counted
    /// once per occurrence; for example, two shutter lines give 2.
    /// </summary>
    int Lines(string text)
    {
        return Output.ToString().Split('\n').Count(line => line.Contains(text));
    }

    [Fact]
    public void CutPhotoSavesAScreenSizedPhotoWithoutTheUiAndPreviewsIt()
    {
        Load("GameMainScene");
        ButtonManager buttons = ButtonManager.Instance;
        GameObject allUI = UIManager.Instance.AllUI;
        bool uiShownInCaptureFrame = true;
        // Started right after CutPhoto, this coroutine resumes one frame later and records whether
        // the UI root was active then, in the frame the capture is taken; the test expects the UI
        // hidden there and shown again afterwards.
        IEnumerator Probe()
        {
            yield return null;
            uiShownInCaptureFrame = allUI.activeSelf;
        }

        buttons.CutPhoto();
        buttons.StartCoroutine(Probe());
        Host.Run(0.1f);

        // Exactly one play line for this sound shows the capture played it once.
        Assert.Equal(1, Lines("play \"拍照快门声\""));
        Assert.False(uiShownInCaptureFrame);
        Assert.True(allUI.activeSelf);
        string file = Assert.Single(Directory.GetFiles(Gallery));
        Assert.Matches(new Regex(@"^Screenshot_\d{4}-\d\d-\d\d-\d\d-\d\d-\d\d\.png$"), Path.GetFileName(file));
        byte[] png = File.ReadAllBytes(file);
        // A PNG stores its width and height as big-endian four-byte integers at bytes 16 to 19 and
        // 20 to 23, and the low two bytes suffice here: 800 is 0x0320, so png[18] is 3 and png[19]
        // is 0x20.
        Assert.Equal(800, (png[18] << 8) | png[19]);
        Assert.Equal(480, (png[22] << 8) | png[23]);
        // The preview list must hold a single entry, and it must be active and show the same
        // texture as CurPhoto.
        Effectunit preview = Assert.Single(buttons.photoNum);
        Assert.True(preview.gameObject.activeInHierarchy);
        Assert.Same(buttons.CurPhoto, preview.phpsprite.sprite.texture);
    }

    [Fact]
    public void TapDuringCaptureIsDroppedAndNextPhotoRecyclesTheOldPreview()
    {
        Load("GameMainScene");
        ButtonManager buttons = ButtonManager.Instance;

        // The second command comes before any time passes, while the first capture is still
        // running, so it is expected to be dropped: one log line and one file.
        Command("ButtonManager CutPhoto");
        Command("ButtonManager CutPhoto");
        Host.Run(0.1f);

        Assert.Equal(1, Lines("截屏了一张照片"));
        Assert.Single(Directory.GetFiles(Gallery));
        Effectunit first = Assert.Single(buttons.photoNum);

        // A later capture replaces the preview, and the earlier one is hidden and moved to the
        // game manager's preparing position instead of staying in the list.
        Command("ButtonManager CutPhoto");
        Host.Run(0.1f);

        Assert.Equal(2, Lines("截屏了一张照片"));
        Effectunit second = Assert.Single(buttons.photoNum);
        Assert.NotSame(first, second);
        Assert.False(first.gameObject.activeSelf);
        Assert.Equal(GameManager.Instance.BGpreparePos.position, first.transform.position);
        Assert.True(second.gameObject.activeSelf);
    }

    [Fact]
    public void ShareGalleryAndPreviewPanel()
    {
        Load("GameMainScene");
        Command("ButtonManager CutPhoto");
        Host.Run(0.1f);
        UIManager ui = UIManager.Instance;

        // Sharing logs its caption and the captured image size, the same 800x480 as the
        // screenshot.
        Command("ButtonManager ShareImage");
        Assert.Contains("AndroidSocialGate: share \"Share\" \"Let’s share!\" with image 800x480", Output.ToString());

        Command("ButtonManager GetImageFromGallery");
        Assert.Contains("AndroidCamera: GetImageFromGallery", Output.ToString());
        Assert.Contains("AndroidNativeUtility: RunPackage com.android.gallery3d", Output.ToString());

        // Pressing Photo[4][0] opens the preview panel on the current photo, and BackGame then
        // closes it.
        Command("press Photo[4][0]");
        Assert.True(ui.PreviewPhoto.activeSelf);
        Assert.Same(ButtonManager.Instance.CurPhoto, ui.previewphoto.sprite.texture);

        Command("ButtonManager BackGame");
        Assert.False(ui.PreviewPhoto.activeSelf);
    }

    [Fact]
    public void SettingsPanelTogglesSoundAndBloodAndSavesOnOpenAndClose()
    {
        Load("GameMainScene");
        UIManager ui = UIManager.Instance;
        // No preferences file exists until something saves, so it appears only once the panel
        // opens.
        Assert.False(File.Exists(PrefsFile));

        Command("ButtonManager OpenSeting true");
        Assert.True(ui.SetingUI.activeSelf);
        Assert.True(File.Exists(PrefsFile));

        // Both setters receive true, the current value, which turns each off; closing the panel
        // saves, and both keys then hold the integer form "i:0".
        Command("ButtonManager SetSound true");
        Command("ButtonManager SetBloodd true");
        Command("ButtonManager OpenSeting false");

        Assert.False(ui.SetingUI.activeSelf);
        Assert.Equal(0f, MasterAudio.MasterVolumeLevel);
        Assert.Equal("i:0", SavedPrefs()["UserData_1_isAudio"]);
        Assert.Equal("i:0", SavedPrefs()["UserData_1_isBlood"]);
    }

    [Fact]
    public void InitUIAppliesSavedStateThenSendingTheCurrentValueToggles()
    {
        // Saved state is changed before the scene loads, and the load runs 1.5 seconds so that
        // start-up has applied it to the volume, the toggle sprites, the bullet count and the gun
        // preview.
        GDEUserDataData data = GetAllData.GameData[0];
        data.isAudio = false;
        data.isBlood = false;
        data.UseGun = 8;
        Load("GameMainScene", 1.5f);
        UIManager ui = UIManager.Instance;

        Assert.False(data.isAudio);
        Assert.False(data.isBlood);
        Assert.Equal(0f, MasterAudio.MasterVolumeLevel);
        Assert.Same(ui.SelectSprite[1], ui.soundNF[0].sprite);
        Assert.Same(ui.SelectSprite[2], ui.soundNF[1].sprite);
        Assert.Same(ui.EffectOF[1], ui.Effects.sprite);
        // Gun 8 is expected to show 10 bullets and its own preview sprite at 0.7 scale and a 256
        // by 128 size.
        Assert.Equal("10", ui.Bulletnum.text);
        Assert.Same(ui.GunPreviews[8], ui.gunPreview.sprite);
        Assert.Equal(new Vector3(0.7f, 0.7f, 1), ui.gunPreview.rectTransform.localScale);
        Assert.Equal(new Vector2(256, 128), ui.gunPreview.rectTransform.sizeDelta);

        // Each call flips the stored flag whatever the false argument says: off to on with volume
        // 1 and sprites 0 and 3, then on to off with volume 0.
        ui.SelectSound(false);
        Assert.True(data.isAudio);
        Assert.Equal(1f, MasterAudio.MasterVolumeLevel);
        Assert.Same(ui.SelectSprite[0], ui.soundNF[0].sprite);
        Assert.Same(ui.SelectSprite[3], ui.soundNF[1].sprite);
        ui.SelectSound(false);
        Assert.False(data.isAudio);
        Assert.Equal(0f, MasterAudio.MasterVolumeLevel);

        // Turning blood on also starts a scale tween on EffOFAnim, which has grown past 1.15 after
        // 0.4 seconds and is back at exactly one by 1.4 seconds.
        Transform tween = Obj("EffOFAnim").transform;
        Assert.Equal(Vector3.one, tween.localScale);
        ui.SelectBlood(false);
        Assert.True(data.isBlood);
        Assert.Same(ui.EffectOF[0], ui.Effects.sprite);
        Host.Run(0.4f);
        Assert.True(tween.localScale.x > 1.15f);
        Host.Run(1f);
        Assert.Equal(Vector3.one, tween.localScale);
    }

    [Fact]
    public void CameraPictureOpensOnTheMaterialAndApperMinMenuStopsIt()
    {
        Load("GameMainScene");
        Test view = Obj("Test").GetComponent<Test>();
        WebCamTexture camera = GameManager.Instance.webTex;

        // Start-up requests webcam permission, plays the first device at 800x480 and 55fps, and
        // hands the same texture to the Test view and to its material's main texture.
        Assert.Contains("Authorization granted: WebCam", Output.ToString());
        Assert.Same(view.webTex, camera);
        Assert.True(camera.isPlaying);
        Assert.Equal(WebCamTexture.devices[0].name + " 800x480 55fps", camera.name);
        Assert.Same(camera, view.mat.GetTexture("_MainTex"));

        Command("ButtonManager ApperMinMenu");
        Assert.False(camera.isPlaying);
    }

    [Fact]
    public void ApperMinMenuSavesAndGoesThroughLoadingToAFreshMainMenu()
    {
        Load("GameMainScene");
        ButtonManager gameButtons = ButtonManager.Instance;
        Command("ButtonManager SetSound true");

        // Saving happens at once, but the scene change waits a frame: GameMainScene, then Loading,
        // then MainMenu, with one change per Host.Frame.
        Command("ButtonManager ApperMinMenu");
        Assert.Equal("i:0", SavedPrefs()["UserData_1_isAudio"]);
        Assert.Equal("GameMainScene", Application.loadedLevelName);
        Host.Frame();
        Assert.Equal("Loading", Application.loadedLevelName);
        Host.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);

        // The menu brings a new ButtonManager singleton, a GameMain in the Ready state and no
        // GameManager, and its sound icon shows SelectSprite[1] after audio was turned off.
        ButtonManager menuButtons = ButtonManager.Instance;
        Assert.NotSame(gameButtons, menuButtons);
        Assert.Same(Obj("ButtonManager").GetComponent<ButtonManager>(), menuButtons);
        Assert.Same(Obj("GameMain").GetComponent<GameMain>(), GameMain.Instance);
        Assert.True(GameManager.Instance == null);
        Assert.Same(menuButtons.SelectSprite[1], menuButtons.Soundimage.sprite);
        Assert.Equal(GameState.Ready, GameMain.Instance.gamestate);
    }
}
