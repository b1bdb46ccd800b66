/*
 * Holds one gun-class record as typed fields and writes each change into GDEDataManager under a
 * key made from the record key and the field name. Loading happens in two layers. LoadFromDict
 * first fills the fields from a dictionary of defaults. It then calls LoadFromSavedData, which
 * replaces each field with the stored value, passing the current field value as the fallback.
 * Setters write to storage only when the new value differs, so reads never touch storage. The
 * per-field Reset methods and ResetAll restore stored entries with ResetToDefault, then re-read
 * defaults from the dictionary that GDEDataManager.Get returns for the record key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
  /// <summary>
  /// System.Serializable marks the type as serializable. The record key lives in the inherited
  /// _key. Both constructors set only that key, so every value field stays at its type default
  /// (false, 0, 0f or null) until a load method runs.
  /// </summary>
  [Serializable()]
  public class GDEGunClassData
    : IGDEData
  {
    
    /// <summary>
    /// Leaves the key empty. LoadFromDict and LoadFromSavedData each replace it with the data key
    /// they are given, so call one of them before relying on the names the setters store under.
    /// </summary>
    public GDEGunClassData()
    {  
      _key = string.Empty;
    }
    
    /// <summary>
    /// Stores only the key and reads nothing from storage. The fields keep their type defaults
    /// until a load method fills them.
    /// </summary>
    public GDEGunClassData(string key)
    {  
      _key = key;
    }
    
    /// <summary>
    /// Backing fields hold the in-memory copy. Loads and resets assign them directly, which
    /// bypasses the setters and so writes nothing to storage.
    /// </summary>
    private bool _isHave;

    private bool _isgou;

    private bool _isAD;

    private bool _isADS;

    private bool _Condition;

    private bool _isAim;

    private int _ID;

    private int _NeedTime;

    private int _CurrTime;

    private int _Time;

    private int _BulletCount;

    private int _MaxBulletNum;

    private int _AimID;

    private float _GunGold;

    private float _SendRate;

    private float _Caliber;

    private float _PreviewSize;

    private string _GunName;

    private string _purchaseID;


    /// <summary>
    /// Each name is used two ways: as the lookup name in the defaults dictionary and as the suffix
    /// of the stored key. These are static and not readonly, so changing one at runtime changes
    /// where every instance reads and writes that field.
    /// </summary>
    private static string isHaveKey = "isHave";
    
    private static string isgouKey = "isgou";
    
    private static string isADKey = "isAD";
    
    private static string isADSKey = "isADS";
    
    private static string ConditionKey = "Condition";
    
    private static string isAimKey = "isAim";
    
    private static string IDKey = "ID";
    
    private static string NeedTimeKey = "NeedTime";
    
    private static string CurrTimeKey = "CurrTime";
    
    private static string TimeKey = "Time";
    
    private static string BulletCountKey = "BulletCount";
    
    private static string MaxBulletNumKey = "MaxBulletNum";
    
    private static string AimIDKey = "AimID";
    
    private static string GunGoldKey = "GunGold";
    
    private static string SendRateKey = "SendRate";
    
    private static string CaliberKey = "Caliber";
    
    private static string PreviewSizeKey = "PreviewSize";
    
    private static string GunNameKey = "GunName";
    
    private static string purchaseIDKey = "purchaseID";

    public bool isHave
    {
      get
      {
        return this._isHave;
      }
      set
      {
        // Assigning the value already held skips the storage write entirely. Only a real change
        // reaches GDEDataManager.
        if (this._isHave != value)
        {
          this._isHave = value;
          // The stored key is the record key, an underscore and the field name. For record key
          // "Play_Free_1" this writes "Play_Free_1_isHave".
          GDEDataManager.SetBool(this._key + "_" + GDEGunClassData.isHaveKey, this._isHave);
        }
      }
    }

    public bool isgou
    {
      get
      {
        return this._isgou;
      }
      set
      {
        if (this._isgou != value)
        {
          this._isgou = value;
          GDEDataManager.SetBool(this._key + "_" + GDEGunClassData.isgouKey, this._isgou);
        }
      }
    }

    public bool isAD
    {
      get
      {
        return this._isAD;
      }
      set
      {
        if (this._isAD != value)
        {
          this._isAD = value;
          // isAD and isADS are separate stored flags. Setting one never changes the other.
          GDEDataManager.SetBool(this._key + "_" + GDEGunClassData.isADKey, this._isAD);
        }
      }
    }

    public bool isADS
    {
      get
      {
        return this._isADS;
      }
      set
      {
        if (this._isADS != value)
        {
          this._isADS = value;
          GDEDataManager.SetBool(this._key + "_" + GDEGunClassData.isADSKey, this._isADS);
        }
      }
    }

    public bool Condition
    {
      get
      {
        return this._Condition;
      }
      set
      {
        if (this._Condition != value)
        {
          this._Condition = value;
          GDEDataManager.SetBool(this._key + "_" + GDEGunClassData.ConditionKey, this._Condition);
        }
      }
    }

    public bool isAim
    {
      get
      {
        return this._isAim;
      }
      set
      {
        if (this._isAim != value)
        {
          this._isAim = value;
          // isAim and AimID are stored independently. Turning isAim off leaves AimID and its
          // stored entry unchanged.
          GDEDataManager.SetBool(this._key + "_" + GDEGunClassData.isAimKey, this._isAim);
        }
      }
    }

    public int ID
    {
      get
      {
        return this._ID;
      }
      set
      {
        // Changing ID only rewrites this record's stored ID entry. Nothing in this class looks
        // records up by ID, so the record stays addressed by its key.
        if (this._ID != value)
        {
          this._ID = value;
          GDEDataManager.SetInt(this._key + "_" + GDEGunClassData.IDKey, this._ID);
        }
      }
    }

    public int NeedTime
    {
      get
      {
        return this._NeedTime;
      }
      set
      {
        if (this._NeedTime != value)
        {
          this._NeedTime = value;
          GDEDataManager.SetInt(this._key + "_" + GDEGunClassData.NeedTimeKey, this._NeedTime);
        }
      }
    }

    public int CurrTime
    {
      get
      {
        return this._CurrTime;
      }
      set
      {
        if (this._CurrTime != value)
        {
          this._CurrTime = value;
          // CurrTime, NeedTime and Time are written independently. No setter clamps or compares
          // them, so any ordering between them (for example CurrTime not exceeding NeedTime) must
          // be kept by callers.
          GDEDataManager.SetInt(this._key + "_" + GDEGunClassData.CurrTimeKey, this._CurrTime);
        }
      }
    }

    public int Time
    {
      get
      {
        return this._Time;
      }
      set
      {
        if (this._Time != value)
        {
          this._Time = value;
          GDEDataManager.SetInt(this._key + "_" + GDEGunClassData.TimeKey, this._Time);
        }
      }
    }

    public int BulletCount
    {
      get
      {
        return this._BulletCount;
      }
      set
      {
        if (this._BulletCount != value)
        {
          this._BulletCount = value;
          // No bound against MaxBulletNum is enforced. Setting BulletCount to 12 while
          // MaxBulletNum is 10 stores 12 as given.
          GDEDataManager.SetInt(this._key + "_" + GDEGunClassData.BulletCountKey, this._BulletCount);
        }
      }
    }

    public int MaxBulletNum
    {
      get
      {
        return this._MaxBulletNum;
      }
      set
      {
        if (this._MaxBulletNum != value)
        {
          this._MaxBulletNum = value;
          GDEDataManager.SetInt(this._key + "_" + GDEGunClassData.MaxBulletNumKey, this._MaxBulletNum);
        }
      }
    }

    public int AimID
    {
      get
      {
        return this._AimID;
      }
      set
      {
        if (this._AimID != value)
        {
          this._AimID = value;
          GDEDataManager.SetInt(this._key + "_" + GDEGunClassData.AimIDKey, this._AimID);
        }
      }
    }

    public float GunGold
    {
      get
      {
        return this._GunGold;
      }
      set
      {
        // Float comparison is exact, so changing 1.0f to 1.0000001f counts as a change and is
        // written. A NaN never equals itself, so assigning NaN writes on every assignment.
        if (this._GunGold != value)
        {
          this._GunGold = value;
          GDEDataManager.SetFloat(this._key + "_" + GDEGunClassData.GunGoldKey, this._GunGold);
        }
      }
    }

    public float SendRate
    {
      get
      {
        return this._SendRate;
      }
      set
      {
        if (this._SendRate != value)
        {
          this._SendRate = value;
          GDEDataManager.SetFloat(this._key + "_" + GDEGunClassData.SendRateKey, this._SendRate);
        }
      }
    }

    public float Caliber
    {
      get
      {
        return this._Caliber;
      }
      set
      {
        if (this._Caliber != value)
        {
          this._Caliber = value;
          GDEDataManager.SetFloat(this._key + "_" + GDEGunClassData.CaliberKey, this._Caliber);
        }
      }
    }

    public float PreviewSize
    {
      get
      {
        return this._PreviewSize;
      }
      set
      {
        if (this._PreviewSize != value)
        {
          this._PreviewSize = value;
          GDEDataManager.SetFloat(this._key + "_" + GDEGunClassData.PreviewSizeKey, this._PreviewSize);
        }
      }
    }

    public string GunName
    {
      get
      {
        return this._GunName;
      }
      set
      {
        // For strings, != compares contents rather than references, so assigning an equal string
        // from another source writes nothing. Changing null to a non-null value, or back, counts
        // as a change.
        if (this._GunName != value)
        {
          this._GunName = value;
          GDEDataManager.SetString(this._key + "_" + GDEGunClassData.GunNameKey, this._GunName);
        }
      }
    }

    public string purchaseID
    {
      get
      {
        return this._purchaseID;
      }
      set
      {
        if (this._purchaseID != value)
        {
          this._purchaseID = value;
          GDEDataManager.SetString(this._key + "_" + GDEGunClassData.purchaseIDKey, this._purchaseID);
        }
      }
    }

    public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
    {
      // The key is set before the null check so that both branches load under the new key.
      this._key = dataKey;
      if(dict == null)
      {
          // With no dictionary, only stored values are read. Each field's current content acts as
          // the fallback, so in-memory values survive for any field with no stored entry.
          this.LoadFromSavedData(dataKey);
          return;
      }
      // Initialize any defaults provided by dict
      dict.TryGetBool(GDEGunClassData.isHaveKey, out this._isHave);
      // Each TryGet call writes into its field through an out argument. The field therefore takes
      // whatever the helper assigns, even when the dictionary lacks that name. These values then
      // serve as fallbacks for the storage read below.
      dict.TryGetBool(GDEGunClassData.isgouKey, out this._isgou);
      dict.TryGetBool(GDEGunClassData.isADKey, out this._isAD);
      dict.TryGetBool(GDEGunClassData.isADSKey, out this._isADS);
      dict.TryGetBool(GDEGunClassData.ConditionKey, out this._Condition);
      dict.TryGetBool(GDEGunClassData.isAimKey, out this._isAim);
      dict.TryGetInt(GDEGunClassData.IDKey, out this._ID);
      dict.TryGetInt(GDEGunClassData.NeedTimeKey, out this._NeedTime);
      dict.TryGetInt(GDEGunClassData.CurrTimeKey, out this._CurrTime);
      dict.TryGetInt(GDEGunClassData.TimeKey, out this._Time);
      dict.TryGetInt(GDEGunClassData.BulletCountKey, out this._BulletCount);
      dict.TryGetInt(GDEGunClassData.MaxBulletNumKey, out this._MaxBulletNum);
      dict.TryGetInt(GDEGunClassData.AimIDKey, out this._AimID);
      dict.TryGetFloat(GDEGunClassData.GunGoldKey, out this._GunGold);
      dict.TryGetFloat(GDEGunClassData.SendRateKey, out this._SendRate);
      dict.TryGetFloat(GDEGunClassData.CaliberKey, out this._Caliber);
      dict.TryGetFloat(GDEGunClassData.PreviewSizeKey, out this._PreviewSize);
      dict.TryGetString(GDEGunClassData.GunNameKey, out this._GunName);
      dict.TryGetString(GDEGunClassData.purchaseIDKey, out this._purchaseID);
      // This runs last so that saved values override dictionary defaults. If the dictionary gives
      // BulletCount 30 and storage holds 12 under "Play_Free_1_BulletCount", the field ends at 12;
      // with nothing stored it stays 30.
      this.LoadFromSavedData(dataKey);
    }

    public override void LoadFromSavedData(string dataKey)
    {
      // The key is set here too, because this method is also called directly rather than only
      // through LoadFromDict.
      this._key = dataKey;
      // Each read passes the field's present value as the default, so a missing stored entry keeps
      // what the field held. Assignments go straight to fields and trigger no writes back.
      this._isHave = GDEDataManager.GetBool(this._key + "_" + GDEGunClassData.isHaveKey, this._isHave);
      this._isgou = GDEDataManager.GetBool(this._key + "_" + GDEGunClassData.isgouKey, this._isgou);
      this._isAD = GDEDataManager.GetBool(this._key + "_" + GDEGunClassData.isADKey, this._isAD);
      this._isADS = GDEDataManager.GetBool(this._key + "_" + GDEGunClassData.isADSKey, this._isADS);
      this._Condition = GDEDataManager.GetBool(this._key + "_" + GDEGunClassData.ConditionKey, this._Condition);
      this._isAim = GDEDataManager.GetBool(this._key + "_" + GDEGunClassData.isAimKey, this._isAim);
      this._ID = GDEDataManager.GetInt(this._key + "_" + GDEGunClassData.IDKey, this._ID);
      this._NeedTime = GDEDataManager.GetInt(this._key + "_" + GDEGunClassData.NeedTimeKey, this._NeedTime);
      this._CurrTime = GDEDataManager.GetInt(this._key + "_" + GDEGunClassData.CurrTimeKey, this._CurrTime);
      this._Time = GDEDataManager.GetInt(this._key + "_" + GDEGunClassData.TimeKey, this._Time);
      this._BulletCount = GDEDataManager.GetInt(this._key + "_" + GDEGunClassData.BulletCountKey, this._BulletCount);
      this._MaxBulletNum = GDEDataManager.GetInt(this._key + "_" + GDEGunClassData.MaxBulletNumKey, this._MaxBulletNum);
      this._AimID = GDEDataManager.GetInt(this._key + "_" + GDEGunClassData.AimIDKey, this._AimID);
      this._GunGold = GDEDataManager.GetFloat(this._key + "_" + GDEGunClassData.GunGoldKey, this._GunGold);
      this._SendRate = GDEDataManager.GetFloat(this._key + "_" + GDEGunClassData.SendRateKey, this._SendRate);
      this._Caliber = GDEDataManager.GetFloat(this._key + "_" + GDEGunClassData.CaliberKey, this._Caliber);
      this._PreviewSize = GDEDataManager.GetFloat(this._key + "_" + GDEGunClassData.PreviewSizeKey, this._PreviewSize);
      this._GunName = GDEDataManager.GetString(this._key + "_" + GDEGunClassData.GunNameKey, this._GunName);
      this._purchaseID = GDEDataManager.GetString(this._key + "_" + GDEGunClassData.purchaseIDKey, this._purchaseID);
    }

    public void Reset_isHave() 
    {
      // Restores the stored entry first, then reloads only this field from the record's dictionary
      // rather than from storage. The field is assigned directly, so no setter write follows.
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.isHaveKey);
          
      Dictionary<string, object> data;
      // Get fills data for the record key. Only isHave is then read from it, and all other fields
      // keep their in-memory values.
      GDEDataManager.Get(_key, out data);
      
      data.TryGetBool(GDEGunClassData.isHaveKey, out _isHave);
    }

    public void Reset_isgou() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.isgouKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetBool(GDEGunClassData.isgouKey, out _isgou);
    }

    public void Reset_isAD() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.isADKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetBool(GDEGunClassData.isADKey, out _isAD);
    }

    public void Reset_isADS() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.isADSKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetBool(GDEGunClassData.isADSKey, out _isADS);
    }

    public void Reset_Condition() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.ConditionKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetBool(GDEGunClassData.ConditionKey, out _Condition);
    }

    public void Reset_isAim() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.isAimKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetBool(GDEGunClassData.isAimKey, out _isAim);
    }

    public void Reset_ID() 
    {
      // Same two steps for ID: the stored entry is reset, then the field takes the dictionary's
      // ID. Any other field whose stored entry differs from memory is left as it is.
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.IDKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetInt(GDEGunClassData.IDKey, out _ID);
    }

    public void Reset_NeedTime() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.NeedTimeKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetInt(GDEGunClassData.NeedTimeKey, out _NeedTime);
    }

    public void Reset_CurrTime() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.CurrTimeKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetInt(GDEGunClassData.CurrTimeKey, out _CurrTime);
    }

    public void Reset_Time() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.TimeKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetInt(GDEGunClassData.TimeKey, out _Time);
    }

    public void Reset_BulletCount() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.BulletCountKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetInt(GDEGunClassData.BulletCountKey, out _BulletCount);
    }

    public void Reset_MaxBulletNum() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.MaxBulletNumKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetInt(GDEGunClassData.MaxBulletNumKey, out _MaxBulletNum);
    }

    public void Reset_AimID() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.AimIDKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetInt(GDEGunClassData.AimIDKey, out _AimID);
    }

    public void Reset_GunGold() 
    {
      // GunGold is read back with TryGetFloat, the same reader LoadFromDict uses for it. The field
      // therefore ends with the same default a fresh dictionary load would give.
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.GunGoldKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetFloat(GDEGunClassData.GunGoldKey, out _GunGold);
    }

    public void Reset_SendRate() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.SendRateKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetFloat(GDEGunClassData.SendRateKey, out _SendRate);
    }

    public void Reset_Caliber() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.CaliberKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetFloat(GDEGunClassData.CaliberKey, out _Caliber);
    }

    public void Reset_PreviewSize() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.PreviewSizeKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetFloat(GDEGunClassData.PreviewSizeKey, out _PreviewSize);
    }

    public void Reset_GunName() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.GunNameKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      // The name is replaced by whatever TryGetString assigns from the dictionary, the same reader
      // LoadFromDict uses for this field.
      data.TryGetString(GDEGunClassData.GunNameKey, out _GunName);
    }

    public void Reset_purchaseID() 
    {
      GDEDataManager.ResetToDefault(_key, GDEGunClassData.purchaseIDKey);
          
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      
      data.TryGetString(GDEGunClassData.purchaseIDKey, out _purchaseID);
    }

    public void ResetAll()
    {
      // Calls ResetToDefault once for each of the nineteen field names, covering every field this
      // class declares, though in a different order from the declarations.
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.GunNameKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.IDKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.purchaseIDKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.isHaveKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.isgouKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.isADKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.isADSKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.ConditionKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.NeedTimeKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.CurrTimeKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.TimeKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.GunGoldKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.SendRateKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.CaliberKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.BulletCountKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.MaxBulletNumKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.isAimKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.AimIDKey);
      GDEDataManager.ResetToDefault(this._key, GDEGunClassData.PreviewSizeKey);
      Dictionary<string, object> data;
      // Fetches the defaults dictionary for the record key once, after all resets are done.
      GDEDataManager.Get(this._key, out data);
      // Reloads every field through LoadFromDict. That method fills the fields from the dictionary
      // and then reads storage again, so the final values reflect whatever ResetToDefault left
      // stored.
      this.LoadFromDict(this._key, data);
    }
    
    
  }
}
