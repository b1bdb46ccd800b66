/*
 * Keeps two integers, Num and Level, for one record named by _key and caches them in fields. Each
 * changed value is written to GDEDataManager under _key + "_" + the name. Loading reads a supplied
 * dictionary, then reads saved data with the fields as fallbacks. The resets restore defaults
 * through GDEDataManager and read the results back.
 */
using System.Collections.Generic;
using GameDataEditor;
namespace GameDataEditor
{
public class GDEStorageData_PlaneGunData : IGDEData
{
			private int _Num;
		private int _Level;
		public GDEStorageData_PlaneGunData()
		{
			_key = string.Empty;
		}
		public GDEStorageData_PlaneGunData(string key)
		{
			_key = key;
		}
		private static string NumKey = "Num";
	private static string LevelKey = "Level";
		public int Num
		{
			get
			{
				return _Num;
			}
			set
			{
				// Unchanged assignments write nothing. With key "P", changing Num from 2 to 3
				// stores 3 at "P_Num".
				if(_Num != value)
				{
					_Num = value;
					GDEDataManager.SetInt(_key + "_"+NumKey, _Num);
				}
			}
		}
		public int Level
		{
			get
			{
				return _Level;
			}
			set
			{
				if(_Level != value)
				{
					_Level = value;
					GDEDataManager.SetInt(_key + "_"+LevelKey, _Level);
				}
			}
		}
	public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
	{
		_key = dataKey;
		if(dict == null)
		{
			LoadFromSavedData(dataKey);
		}else{
							// These dictionary values become the fallback arguments for the
							// saved-data reads that follow, so this call order matters.
							dict.TryGetInt(NumKey, out _Num);
				dict.TryGetInt(LevelKey, out _Level);
						LoadFromSavedData(dataKey);
		}
	}
	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
					_Num = GDEDataManager.GetInt(_key+"_"+NumKey,_Num);
				_Level = GDEDataManager.GetInt(_key+"_"+LevelKey,_Level);
			}
	public void Reset_Num()
	{
		GDEDataManager.ResetToDefault(_key,NumKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(NumKey, out _Num);
	}
		public void Reset_Level()
	{
		GDEDataManager.ResetToDefault(_key,LevelKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(LevelKey, out _Level);
	}

	public void ResetAll()
	{
					// Both keys are reset before the single reload, so LoadFromDict sees the reset
					// state for both fields.
					GDEDataManager.ResetToDefault(_key,NumKey);
				GDEDataManager.ResetToDefault(_key,LevelKey);
				// Now re-load our default data.
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		LoadFromDict(_key, dict);
	}
}
}
