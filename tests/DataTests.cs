/*
 * Tests of the game's data layer. For each concrete IGDEData record class, the theory writes a
 * temporary JSON data file of default values and points GDEDataManager at it. It then checks that
 * a fresh load gives those defaults, that values set through the properties are seen by later
 * loads (with or without a dictionary), and that each Reset_ method and ResetAll bring defaults
 * back. The other tests compare the gun list with gde_data.json, check that SaveGameData keeps the
 * record it is given and that its values survive Host.Clear, and check that ReckonTime.TimeDiffer
 * returns promptly with the right seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using GameDataEditor;
using StandIn;
using UnityEngine;
using Xunit;

public class DataTests : SceneTest
{
    /// <summary>
    /// Only properties of these four kinds are exercised; properties of any other type are left out
    /// of every check.
    /// </summary>
    static readonly Type[] Kinds = { typeof(bool), typeof(int), typeof(float), typeof(string) };

    /// <summary>
    /// One theory case per concrete IGDEData subclass in the assembly of GetAllData; the case
    /// carries only the type name, and the test looks the type up again by that name.
    /// </summary>
    public static IEnumerable<object[]> Records() => typeof(GetAllData).Assembly.GetTypes()
        .Where(t => t.IsSubclassOf(typeof(IGDEData)) && !t.IsAbstract).Select(t => new object[] { t.Name });

    [Theory, MemberData(nameof(Records))]
    public void RecordLoadsDefaultsThenSavedValuesAndResets(string name)
    {
        Type type = typeof(GetAllData).Assembly.GetTypes().Single(t => t.Name == name);
        // Read-only properties and other types are dropped; Assert.NotEmpty makes a record with
        // nothing to test fail rather than pass without checking anything.
        PropertyInfo[] fields = type.GetProperties().Where(p => p.CanWrite && Kinds.Contains(p.PropertyType)).ToArray();
        Assert.NotEmpty(fields);
        string key = "Test_" + name;
        // The file is written as this base name plus ".json", while Init is given the bare name,
        // the same way it is given "gde_data" when the test restores the real data.
        string file = Path.Combine(Path.GetTempPath(), "gde-" + Guid.NewGuid().ToString("N"));
        // Maps each property name to its default test value, e.g. an int at index 2 gets 12, a
        // float at index 1 gets 1.5 and a string at index 3 gets "default 3"; bools get true.
        var record = fields.Select((p, i) => (p.Name, Value(p, i, false))).ToDictionary(f => f.Item1, f => f.Item2);
        File.WriteAllText(file + ".json", JsonSerializer.Serialize(new Dictionary<string, object> { [key] = record }));
        try
        {
            GDEDataManager.Init(file);
            IGDEData data = Loaded(type, key);
            AssertFields(data, fields, i => false);
            Save(data, fields);
            // A new instance loaded from the unchanged file entry is expected to see the values
            // set on the old one.
            AssertFields(Loaded(type, key), fields, i => true);
            var unlisted = (IGDEData)Activator.CreateInstance(type);
            // Loading with a null dictionary must still yield the saved values.
            unlisted.LoadFromDict(key, null);
            AssertFields(unlisted, fields, i => true);
            // Resetting field i must restore fields 0..i and leave the later ones saved, both on
            // this instance and on a fresh load. For example, with three fields, after i = 1
            // fields 0 and 1 are back to default and field 2 still holds its saved value.
            for (int i = 0; i < fields.Length; i++)
            {
                type.GetMethod("Reset_" + fields[i].Name).Invoke(data, null);
                int reset = i;
                AssertFields(data, fields, j => j > reset);
                AssertFields(Loaded(type, key), fields, j => j > reset);
            }
            Save(data, fields);
            type.GetMethod("ResetAll").Invoke(data, null);
            AssertFields(data, fields, i => false);
            AssertFields(Loaded(type, key), fields, i => false);
        }
        finally
        {
            // Runs even when an assertion fails, so later tests go back to the real gde_data file
            // and the temporary file is removed.
            GDEDataManager.Init("gde_data");
            File.Delete(file + ".json");
        }
    }

    /// <summary>
    /// Default and saved values differ for every kind: bool true or false, int 10+i or 100+i, float
    /// 0.5+i or 100.25+i, string "default i" or "saved i". The index keeps two fields of one kind
    /// apart.
    /// </summary>
    static object Value(PropertyInfo p, int i, bool saved)
    {
        if (p.PropertyType == typeof(bool)) return !saved;
        if (p.PropertyType == typeof(int)) return (saved ? 100 : 10) + i;
        if (p.PropertyType == typeof(float)) return (saved ? 100.25f : 0.5f) + i;
        return (saved ? "saved " : "default ") + i;
    }

    static IGDEData Loaded(Type type, string key)
    {
        var data = (IGDEData)Activator.CreateInstance(type);
        GDEDataManager.Get(key, out Dictionary<string, object> dict);
        data.LoadFromDict(key, dict);
        return data;
    }

    static void Save(IGDEData data, PropertyInfo[] fields)
    {
        for (int i = 0; i < fields.Length; i++) fields[i].SetValue(data, Value(fields[i], i, true));
    }

    static void AssertFields(IGDEData data, PropertyInfo[] fields, Func<int, bool> saved)
    {
        for (int i = 0; i < fields.Length; i++)
        {
            // Values are compared as text prefixed with the property name, so a failure names the
            // field and compares floats by their printed form.
            Assert.Equal(fields[i].Name + "=" + Value(fields[i], i, saved(i)), fields[i].Name + "=" + fields[i].GetValue(data));
        }
    }

    [Fact]
    public void GunsAreTheTenFreeGunsInDataFileOrder()
    {
        using JsonDocument file = JsonDocument.Parse(File.ReadAllText(Path.Combine(Application.dataPath, "Resources", "gde_data.json")));
        // EnumerateObject keeps document order, so the ten Play_Free_ entries must match
        // GetAllData.Guns in count, in name and in order.
        var names = file.RootElement.EnumerateObject().Where(r => r.Name.StartsWith("Play_Free_"))
            .Select(r => r.Value.GetProperty("GunName").GetString()).ToArray();
        Assert.Equal(10, names.Length);
        Assert.Equal(names, GetAllData.Guns.Select(g => g.GunName));
    }

    [Fact]
    public void SavedGameDataIsKeptAndSurvivesARestart()
    {
        // Kept so the finally block can put the first game record back for later tests.
        GDEUserDataData original = GetAllData.GameData[0];
        var data = new GDEUserDataData();
        GDEDataManager.Get("UserData_1", out Dictionary<string, object> dict);
        data.LoadFromDict("UserData_1", dict);
        data.Golds = 1234;
        try
        {
            GetAllData.SaveGameData(data);
            Assert.Same(data, GetAllData.GameData[0]);
            Host.Clear();
            var restarted = new GDEUserDataData();
            // Host.Clear drops any PlayerPrefs not written to the file, so a new record reading
            // 1234 shows the saved value outlived that reset.
            restarted.LoadFromDict("UserData_1", dict);
            Assert.Equal(1234, restarted.Golds);
        }
        finally
        {
            GetAllData.SaveGameData(original);
        }
    }

    [Theory]
    [InlineData(3, 50, 20)]
    [InlineData(3, 10, 150)]
    [InlineData(3, 10, 30)]
    [InlineData(3, 50, 0)]
    [InlineData(59, 50, 20)]
    public async Task TimeDifferGivesTheSecondsWithinAnHour(int minute, int second, int expected)
    {
        // Cases cross a minute (3:50 plus 20 and plus 150, 3:10 plus 150) and the hour (59:50 plus
        // 20 ends at 11:00:10); the expected result is always the number of seconds added.
        ReckonTime.RealTime = new DateTime(2024, 1, 1, 10, minute, second);
        DateTime time = ReckonTime.RealTime.AddSeconds(expected);
        // Run on a pool thread with a one-second limit, so a TimeDiffer that never returns fails
        // the test instead of hanging the run.
        Task<int> differ = Task.Run(() => ReckonTime.TimeDiffer(time));
        Assert.True(differ == await Task.WhenAny(differ, Task.Delay(1000)), "TimeDiffer did not return");
        Assert.Equal(expected, await differ);
    }
}
