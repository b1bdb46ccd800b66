/*
 * Holds one item record with level, hunger, growth and speed values, and writes each change into
 * GDEDataManager under a key of the record key, an underscore and the field name. LoadFromDict
 * fills the fields from a defaults dictionary, then lets LoadFromSavedData override them with
 * stored values. Setters write only when a value changes. The Reset methods restore stored
 * defaults and re-read them from the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
  /// <summary>
  /// Unlike the gun-class record, this type carries no Serializable attribute. The record key lives
  /// in the inherited _key.
  /// </summary>
  public class GDEItemData
    : IGDEData
  {
    
    /// <summary>
    /// Leaves the key empty and every field at zero until a load method sets the key and fills the
    /// values.
    /// </summary>
    public GDEItemData()
    {  
      _key = string.Empty;
    }
    
    public GDEItemData(string key)
    {  
      _key = key;
    }
    
    private int _Level;

    private int _MaxHunger;

    private int _Growup;

    private int _Speed;

    private float _Hunger;


    private static string LevelKey = "Level";
    
    private static string MaxHungerKey = "MaxHunger";
    
    private static string GrowupKey = "Growup";
    
    private static string SpeedKey = "Speed";
    
    private static string HungerKey = "Hunger";

    public int Level
    {
      get
      {
        return this._Level;
      }
      set
      {
        if (this._Level != value)
        {
          this._Level = value;
          // A record keyed "item" stores Level as "item_Level". Assigning the current value writes
          // nothing.
          GDEDataManager.SetInt(this._key + "_" + GDEItemData.LevelKey, this._Level);
        }
      }
    }

    public int MaxHunger
    {
      get
      {
        return this._MaxHunger;
      }
      set
      {
        if (this._MaxHunger != value)
        {
          this._MaxHunger = value;
          GDEDataManager.SetInt(this._key + "_" + GDEItemData.MaxHungerKey, this._MaxHunger);
        }
      }
    }

    public int Growup
    {
      get
      {
        return this._Growup;
      }
      set
      {
        if (this._Growup != value)
        {
          this._Growup = value;
          GDEDataManager.SetInt(this._key + "_" + GDEItemData.GrowupKey, this._Growup);
        }
      }
    }

    public int Speed
    {
      get
      {
        return this._Speed;
      }
      set
      {
        if (this._Speed != value)
        {
          this._Speed = value;
          GDEDataManager.SetInt(this._key + "_" + GDEItemData.SpeedKey, this._Speed);
        }
      }
    }

    public float Hunger
    {
      get
      {
        return this._Hunger;
      }
      set
      {
        if (this._Hunger != value)
        {
          this._Hunger = value;
          // No clamp ties Hunger to MaxHunger. Setting Hunger to 150.5 while MaxHunger is 100
          // stores 150.5. Exact float equality decides whether a write happens.
          GDEDataManager.SetFloat(this._key + "_" + GDEItemData.HungerKey, this._Hunger);
        }
      }
    }

    public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
    {
      this._key = dataKey;
      // A null dictionary skips the defaults step, so stored values are read over whatever the
      // fields already hold.
      if(dict == null)
      {
          this.LoadFromSavedData(dataKey);
          return;
      }
      // Initialize any defaults provided by dict
      dict.TryGetInt(GDEItemData.LevelKey, out this._Level);
      // Each out argument overwrites its field with whatever the helper assigns, even when the
      // name is missing from the dictionary.
      dict.TryGetInt(GDEItemData.MaxHungerKey, out this._MaxHunger);
      dict.TryGetInt(GDEItemData.GrowupKey, out this._Growup);
      dict.TryGetInt(GDEItemData.SpeedKey, out this._Speed);
      dict.TryGetFloat(GDEItemData.HungerKey, out this._Hunger);
      // This runs after the dictionary step so that stored values win. A dictionary Level of 1
      // with a stored Level of 4 leaves the field at 4.
      this.LoadFromSavedData(dataKey);
    }

    public override void LoadFromSavedData(string dataKey)
    {
      this._key = dataKey;
      // The current field value is the fallback, so a missing stored entry keeps the dictionary
      // default or the earlier value.
      this._Level = GDEDataManager.GetInt(this._key + "_" + GDEItemData.LevelKey, this._Level);
      this._MaxHunger = GDEDataManager.GetInt(this._key + "_" + GDEItemData.MaxHungerKey, this._MaxHunger);
      this._Growup = GDEDataManager.GetInt(this._key + "_" + GDEItemData.GrowupKey, this._Growup);
      this._Speed = GDEDataManager.GetInt(this._key + "_" + GDEItemData.SpeedKey, this._Speed);
      this._Hunger = GDEDataManager.GetFloat(this._key + "_" + GDEItemData.HungerKey, this._Hunger);
    }

    public void Reset_Level() 
    {
      // Resets the stored entry, then takes Level from the defaults dictionary by direct
      // assignment. No setter runs, so nothing is written back.
      GDEDataManager.ResetToDefault(_key, GDEItemData.LevelKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetInt(GDEItemData.LevelKey, out _Level);
    }

    public void Reset_MaxHunger() 
    {
      GDEDataManager.ResetToDefault(_key, GDEItemData.MaxHungerKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetInt(GDEItemData.MaxHungerKey, out _MaxHunger);
    }

    public void Reset_Growup() 
    {
      GDEDataManager.ResetToDefault(_key, GDEItemData.GrowupKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetInt(GDEItemData.GrowupKey, out _Growup);
    }

    public void Reset_Speed() 
    {
      GDEDataManager.ResetToDefault(_key, GDEItemData.SpeedKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetInt(GDEItemData.SpeedKey, out _Speed);
    }

    public void Reset_Hunger() 
    {
      GDEDataManager.ResetToDefault(_key, GDEItemData.HungerKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetFloat(GDEItemData.HungerKey, out _Hunger);
    }

    public void ResetAll()
    {
      // Resets all five stored field names, then reloads every field through LoadFromDict. The
      // dictionary defaults are applied first and stored values are read after them.
      GDEDataManager.ResetToDefault(this._key, GDEItemData.LevelKey);
      GDEDataManager.ResetToDefault(this._key, GDEItemData.HungerKey);
      GDEDataManager.ResetToDefault(this._key, GDEItemData.MaxHungerKey);
      GDEDataManager.ResetToDefault(this._key, GDEItemData.GrowupKey);
      GDEDataManager.ResetToDefault(this._key, GDEItemData.SpeedKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(this._key, out data);
      this.LoadFromDict(this._key, data);
    }
    
    
  }
}
