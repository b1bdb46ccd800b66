/*
 * Caches a bool, isGet, and an int, Num, for one record named by _key, and writes each changed
 * value to GDEDataManager under _key + "_" + the name. LoadFromDict reads a dictionary first, then
 * lets LoadFromSavedData read saved values with the fields as fallbacks. The resets restore
 * defaults through GDEDataManager and read the results back into the fields.
 */
using System.Collections.Generic;
using GameDataEditor;
namespace GameDataEditor
{
public class GDEStorageData_StructureDraData : IGDEData
{
			private bool _isGet;
		private int _Num;
		public GDEStorageData_StructureDraData()
		{
			_key = string.Empty;
		}
		public GDEStorageData_StructureDraData(string key)
		{
			_key = key;
		}
		private static string isGetKey = "isGet";
	private static string NumKey = "Num";
		public bool isGet
		{
			get
			{
				return _isGet;
			}
			set
			{
				// Setting isGet to the value it already holds writes nothing. Flipping it from
				// false to true calls SetBool once.
				if(_isGet != value)
				{
					_isGet = value;
					GDEDataManager.SetBool(_key + "_"+isGetKey, _isGet);
				}
			}
		}
		public int Num
		{
			get
			{
				return _Num;
			}
			set
			{
				if(_Num != value)
				{
					_Num = value;
					GDEDataManager.SetInt(_key + "_"+NumKey, _Num);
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
							// The bool and int are read by type-specific helpers, and those values
							// then become the fallbacks for LoadFromSavedData.
							dict.TryGetBool(isGetKey, out _isGet);
				dict.TryGetInt(NumKey, out _Num);
						LoadFromSavedData(dataKey);
		}
	}
	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
					_isGet = GDEDataManager.GetBool(_key+"_"+isGetKey,_isGet);
				_Num = GDEDataManager.GetInt(_key+"_"+NumKey,_Num);
			}
	public void Reset_isGet()
	{
		GDEDataManager.ResetToDefault(_key,isGetKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetBool(isGetKey, out _isGet);
	}
		public void Reset_Num()
	{
		GDEDataManager.ResetToDefault(_key,NumKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(NumKey, out _Num);
	}

	public void ResetAll()
	{
					// Both stored values are reset before one reload through LoadFromDict.
					GDEDataManager.ResetToDefault(_key,isGetKey);
				GDEDataManager.ResetToDefault(_key,NumKey);
				// Now re-load our default data.
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		LoadFromDict(_key, dict);
	}
}
}
