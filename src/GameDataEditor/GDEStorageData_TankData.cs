/*
 * Tracks a bool flag, isGet, and an integer, Level, for the record named by _key. Each setter
 * writes a changed value to GDEDataManager under _key + "_" + the name. LoadFromDict reads a
 * dictionary and then calls LoadFromSavedData, whose reads use the current fields as fallbacks.
 * The resets restore defaults and read them back from the record dictionary.
 */
using System.Collections.Generic;
using GameDataEditor;
namespace GameDataEditor
{
public class GDEStorageData_TankData : IGDEData
{
			private bool _isGet;
		private int _Level;
		public GDEStorageData_TankData()
		{
			_key = string.Empty;
		}
		public GDEStorageData_TankData(string key)
		{
			_key = key;
		}
		private static string isGetKey = "isGet";
	private static string LevelKey = "Level";
		public bool isGet
		{
			get
			{
				return _isGet;
			}
			set
			{
				if(_isGet != value)
				{
					_isGet = value;
					GDEDataManager.SetBool(_key + "_"+isGetKey, _isGet);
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
				// The write is skipped for an unchanged value. With key "T", raising Level from 1
				// to 2 stores 2 at "T_Level".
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
							dict.TryGetBool(isGetKey, out _isGet);
				dict.TryGetInt(LevelKey, out _Level);
						LoadFromSavedData(dataKey);
		}
	}
	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
					// Each field's current value, from the dictionary or the earlier state, is the
					// fallback for its read here.
					_isGet = GDEDataManager.GetBool(_key+"_"+isGetKey,_isGet);
				_Level = GDEDataManager.GetInt(_key+"_"+LevelKey,_Level);
			}
	public void Reset_isGet()
	{
		GDEDataManager.ResetToDefault(_key,isGetKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetBool(isGetKey, out _isGet);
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
					// Both keys are reset before the reload, so neither field keeps a value from
					// before the reset.
					GDEDataManager.ResetToDefault(_key,isGetKey);
				GDEDataManager.ResetToDefault(_key,LevelKey);
				// Now re-load our default data.
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		LoadFromDict(_key, dict);
	}
}
}
