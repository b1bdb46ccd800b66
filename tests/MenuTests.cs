/*
 * Checks the main menu scene: the sound button, the saved sound at start-up, data reset, gun
 * choice, scene changes through Loading, outside links, the back key and the turning gun model.
 * Tests either set saved data through GetAllData before loading or send Command lines afterwards.
 * They then read the results from GDEDataManager, PlayerPrefs, MasterAudio, scene objects and the
 * captured Output.
 */
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Text.RegularExpressions;
using DarkTonic.MasterAudio;
using GameDataEditor;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Data is the first user record, while Icon and Middle read the sound button's sprite name and
    /// the middle info text of the current scene, so those two work only after Load.
    /// </summary>
    static GDEUserDataData Data => GetAllData.GameData[0];
    static string Icon => Obj("SoundButton").GetComponent<Image>().sprite.name;
    static string Middle => Obj("MiddleInfo").GetComponent<Text>().text;

    [Fact]
    public void SoundButtonTogglesSavesAndShowsItsIcon()
    {
        Load("MainMenu");
        Command("ButtonManager OFSound");
        // Each read passes the opposite of the expected value as its default, so a key that was
        // never saved fails the check.
        Assert.False(GDEDataManager.GetBool("UserData_1_isAudio", true));
        Assert.Equal(0f, MasterAudio.MasterVolumeLevel);
        Assert.Equal("SoundOff", Icon);
        Command("ButtonManager OFSound");
        Assert.True(GDEDataManager.GetBool("UserData_1_isAudio", false));
        Assert.Equal(1f, MasterAudio.MasterVolumeLevel);
        Assert.Equal("SoundOn", Icon);
    }

    [Theory]
    [InlineData(false, 0f, "SoundOff")]
    [InlineData(true, 1f, "SoundOn")]
    public void MenuStartAppliesTheSavedSound(bool audio, float volume, string icon)
    {
        Data.isAudio = audio;
        // The volume starts opposite to the expected one, so a match proves that menu start-up set
        // it.
        MasterAudio.MasterVolumeLevel = 1 - volume;
        Load("MainMenu");
        Assert.Equal(volume, MasterAudio.MasterVolumeLevel);
        Assert.Equal(icon, Icon);
    }

    [Fact]
    public void ResetRestoresDataFileDefaultsAndClearsPreferences()
    {
        Load("MainMenu");
        // Choosing gun 4 and spoiling every record plus an extra preference gives ResetData
        // something to undo; the records are then compared field by field with the bundled data
        // file, and the menu text returns to M9.
        Command("GameMain SelectGun 4");
        Spoil(Data);
        GetAllData.Guns.ForEach(Spoil);
        PlayerPrefs.SetInt("Other", 1);
        Command("ButtonManager ResetData");
        using JsonDocument file = JsonDocument.Parse(File.ReadAllText(Path.Combine(Application.dataPath, "Resources", "gde_data.json")));
        AssertDefaults(Data, file.RootElement.GetProperty("UserData_1"));
        for (int i = 0; i < 10; i++)
        {
            AssertDefaults(GetAllData.Guns[i], file.RootElement.GetProperty("Play_Free_" + (i + 1)));
        }
        Assert.False(PlayerPrefs.HasKey("Other"));
        Assert.Equal("M9", Middle);
    }

    static void Spoil(object record)
    {
        // Flips each bool, sets each string to "spoilt" and converts 77 to every other property
        // type, so an int field becomes 77 and a float field 77.0.
        foreach (var p in record.GetType().GetProperties())
        {
            object value = p.PropertyType == typeof(bool) ? !(bool)p.GetValue(record)
                : p.PropertyType == typeof(string) ? "spoilt" : System.Convert.ChangeType(77, p.PropertyType);
            p.SetValue(record, value);
        }
    }

    static void AssertDefaults(object record, JsonElement fields)
    {
        foreach (JsonProperty field in fields.EnumerateObject())
        {
            object value = record.GetType().GetProperty(field.Name).GetValue(record);
            // Both sides become invariant strings, so a JSON 0.7 gives "0.7" and true gives
            // "True", matching Convert.ToString of the property; the field-name prefix makes a
            // failure show which field differs.
            string expected = field.Value.ValueKind == JsonValueKind.String ? field.Value.GetString()
                : field.Value.ValueKind == JsonValueKind.Number ? field.Value.GetDouble().ToString(CultureInfo.InvariantCulture)
                : field.Value.GetBoolean().ToString();
            Assert.Equal(field.Name + "=" + expected, field.Name + "=" + System.Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }

    [Theory]
    [InlineData("ApperGameScene", 3, "GameMainScene")]
    [InlineData("BackGameScene", 2, "GameMainScene")]
    [InlineData("BackGameInit", 3, "InitScene")]
    public void LeavingTheMenuSavesAndLoadsThroughLoading(string method, int savedGun, string scene)
    {
        // The saved gun is 2 and gun 3 is then chosen; ApperGameScene and BackGameInit are
        // expected to save 3 and BackGameScene to leave 2, and -1 as the read default makes a
        // missing key fail.
        Data.UseGun = 2;
        Load("MainMenu");
        Command("GameMain SelectGun 3");
        Command("ButtonManager " + method);
        Assert.Equal("Loading", Application.loadedLevelName);
        Host.Frame();
        Assert.Equal(scene, Application.loadedLevelName);
        Host.Clear();
        Assert.Equal(savedGun, GDEDataManager.GetInt("UserData_1_UseGun", -1));
    }

    [Fact]
    public void GunChoiceSetsUseGunAndMiddleInfo()
    {
        Load("MainMenu");
        Command("GameMain SelectGun 9");
        Assert.Equal(9, Data.UseGun);
        Assert.Equal("M40A3", Middle);
    }

    [Theory]
    [InlineData("MoreGame", "MoreGameButton: OpenMoreGames")]
    [InlineData("OpenFaceBook", "OpenURL https://www.facebook.com/ZallalinGames")]
    [InlineData("OpenTwitter", "OpenURL https://twitter.com/gamestrimco")]
    public void LinksOpenTheirPageAndLogTheEvent(string method, string page)
    {
        Load("MainMenu");
        Command("ButtonManager " + method);
        // Each link logs its action line and an analytics event named after the method, with
        // MainMenu as its label.
        Assert.Contains(page, Output.ToString());
        Assert.Contains("GoogleAnalyticsV4: event " + method + " / MainMenu", Output.ToString());
    }

    [Fact]
    public void BackKeyShowsTheAdAndOneExitPrompt()
    {
        Load("MainMenu");
        Host.Press(KeyCode.Escape);
        // The first prompt is renamed so that a second one would still be found by the original
        // name; none is, and the ad line appears only once.
        GameObject prompt = GameObject.Find("ExitPrompt(Clone)");
        Assert.NotNull(prompt);
        prompt.name = "FirstPrompt";
        Host.Press(KeyCode.Escape);
        Assert.Null(GameObject.Find("ExitPrompt(Clone)"));
        Assert.Single(Regex.Matches(Output.ToString(), "ShowInterstitialAds InterstitialHouseAd"));
    }

    [Fact]
    public void GunModelTurnsEachStepButNotWhileLoading()
    {
        Load("MainMenu");
        Transform model = Obj("GunModel").transform;
        // The model turns 10 degrees over one second of play, and not at all once the state is
        // Loading.
        float start = model.eulerAngles.y;
        Host.Run(1f);
        Assert.Equal(start + 10f, model.eulerAngles.y, 0.01f);
        GameMain.Instance.gamestate = GameState.Loading;
        Host.Run(1f);
        Assert.Equal(start + 10f, model.eulerAngles.y, 0.01f);
    }
}
