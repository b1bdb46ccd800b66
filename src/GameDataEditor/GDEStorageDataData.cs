/*
 * Holds eight values (seven ints and one float) for one record named by _key and caches them in
 * fields. Each setter writes a changed value to GDEDataManager under _key + "_" + the field name,
 * so for key "S1" NowScore is stored at "S1_NowScore". LoadFromDict fills the fields from a
 * supplied dictionary and then calls LoadFromSavedData, which passes each field's current value as
 * the fallback when reading saved data. The Reset methods ask GDEDataManager to restore defaults
 * and then read the affected fields back from the record dictionary that Get returns.
 */
using System.Collections.Generic;
using GameDataEditor;
namespace GameDataEditor
{
public class GDEStorageDataData : IGDEData
{
			/// <summary>
			/// Cached copies of the stored values. They start at zero and change only through the
			/// setters, the load methods or the reset methods.
			/// </summary>
			private int _NowScore;
		private int _SignDays;
		private int _Ordinary_part;
		private int _Rare_part;
		private int _SilverCoin;
		private int _GoldCoin;
		private int _ConceptDra;
		private float _Special_part;
		/// <summary>
		/// Starts with an empty record key. The load methods replace _key, so calling one of them
		/// gives the setters and resets the key they build on.
		/// </summary>
		public GDEStorageDataData()
		{
			_key = string.Empty;
		}
		/// <summary>
		/// Binds the instance to a record key without loading anything. The fields keep their zero
		/// defaults until a load method runs.
		/// </summary>
		public GDEStorageDataData(string key)
		{
			_key = key;
		}
		/// <summary>
		/// These names serve both as dictionary keys and as suffixes of storage keys. Renaming one
		/// would stop the load methods from finding values saved under the old name.
		/// </summary>
		private static string NowScoreKey = "NowScore";
	private static string SignDaysKey = "SignDays";
	private static string Ordinary_partKey = "Ordinary_part";
	private static string Rare_partKey = "Rare_part";
	private static string SilverCoinKey = "SilverCoin";
	private static string GoldCoinKey = "GoldCoin";
	private static string ConceptDraKey = "ConceptDra";
	private static string Special_partKey = "Special_part";
		public int NowScore
		{
			get
			{
				return _NowScore;
			}
			set
			{
				// The write is skipped when the value is unchanged. Assigning 5 over 5 writes
				// nothing, while assigning 7 writes 7 under _key_NowScore.
				if(_NowScore != value)
				{
					_NowScore = value;
					GDEDataManager.SetInt(_key + "_"+NowScoreKey, _NowScore);
				}
			}
		}
		public int SignDays
		{
			get
			{
				return _SignDays;
			}
			set
			{
				if(_SignDays != value)
				{
					_SignDays = value;
					GDEDataManager.SetInt(_key + "_"+SignDaysKey, _SignDays);
				}
			}
		}
		public int Ordinary_part
		{
			get
			{
				return _Ordinary_part;
			}
			set
			{
				if(_Ordinary_part != value)
				{
					_Ordinary_part = value;
					GDEDataManager.SetInt(_key + "_"+Ordinary_partKey, _Ordinary_part);
				}
			}
		}
		public int Rare_part
		{
			get
			{
				return _Rare_part;
			}
			set
			{
				if(_Rare_part != value)
				{
					_Rare_part = value;
					GDEDataManager.SetInt(_key + "_"+Rare_partKey, _Rare_part);
				}
			}
		}
		public int SilverCoin
		{
			get
			{
				return _SilverCoin;
			}
			set
			{
				if(_SilverCoin != value)
				{
					_SilverCoin = value;
					GDEDataManager.SetInt(_key + "_"+SilverCoinKey, _SilverCoin);
				}
			}
		}
		public int GoldCoin
		{
			get
			{
				return _GoldCoin;
			}
			set
			{
				if(_GoldCoin != value)
				{
					_GoldCoin = value;
					GDEDataManager.SetInt(_key + "_"+GoldCoinKey, _GoldCoin);
				}
			}
		}
		public int ConceptDra
		{
			get
			{
				return _ConceptDra;
			}
			set
			{
				if(_ConceptDra != value)
				{
					_ConceptDra = value;
					GDEDataManager.SetInt(_key + "_"+ConceptDraKey, _ConceptDra);
				}
			}
		}
		public float Special_part
		{
			get
			{
				return _Special_part;
			}
			set
			{
				// Because the comparison uses !=, assigning NaN always counts as a change and is
				// written again every time.
				if(_Special_part != value)
				{
					_Special_part = value;
					GDEDataManager.SetFloat(_key + "_"+Special_partKey, _Special_part);
				}
			}
		}
	public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
	{
		// The key is set first because LoadFromSavedData and any later setter or reset build their
		// storage keys from it.
		_key = dataKey;
		if(dict == null)
		{
			// With no dictionary, the fields keep their current values, and those values become
			// the fallbacks for the saved-data lookup.
			LoadFromSavedData(dataKey);
		}else{
							// The dictionary values are read first so that LoadFromSavedData,
							// called at the end, hands them to GDEDataManager as the fallback
							// argument of each GetInt or GetFloat call.
							dict.TryGetInt(NowScoreKey, out _NowScore);
				dict.TryGetInt(SignDaysKey, out _SignDays);
				dict.TryGetInt(Ordinary_partKey, out _Ordinary_part);
				dict.TryGetInt(Rare_partKey, out _Rare_part);
				dict.TryGetInt(SilverCoinKey, out _SilverCoin);
				dict.TryGetInt(GoldCoinKey, out _GoldCoin);
				dict.TryGetInt(ConceptDraKey, out _ConceptDra);
				dict.TryGetFloat(Special_partKey, out _Special_part);
						LoadFromSavedData(dataKey);
		}
	}
	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
					// Every read passes the field's current value as its fallback, so the result
					// depends on what the field held before this call.
					_NowScore = GDEDataManager.GetInt(_key+"_"+NowScoreKey,_NowScore);
				_SignDays = GDEDataManager.GetInt(_key+"_"+SignDaysKey,_SignDays);
				_Ordinary_part = GDEDataManager.GetInt(_key+"_"+Ordinary_partKey,_Ordinary_part);
				_Rare_part = GDEDataManager.GetInt(_key+"_"+Rare_partKey,_Rare_part);
				_SilverCoin = GDEDataManager.GetInt(_key+"_"+SilverCoinKey,_SilverCoin);
				_GoldCoin = GDEDataManager.GetInt(_key+"_"+GoldCoinKey,_GoldCoin);
				_ConceptDra = GDEDataManager.GetInt(_key+"_"+ConceptDraKey,_ConceptDra);
				_Special_part = GDEDataManager.GetFloat(_key+"_"+Special_partKey,_Special_part);
			}
	public void Reset_NowScore()
	{
		// Resets only NowScore's stored value, then refreshes just this field from the record
		// dictionary. The other fields keep their cached values.
		GDEDataManager.ResetToDefault(_key,NowScoreKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(NowScoreKey, out _NowScore);
	}
		public void Reset_SignDays()
	{
		GDEDataManager.ResetToDefault(_key,SignDaysKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(SignDaysKey, out _SignDays);
	}
		public void Reset_Ordinary_part()
	{
		GDEDataManager.ResetToDefault(_key,Ordinary_partKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(Ordinary_partKey, out _Ordinary_part);
	}
		public void Reset_Rare_part()
	{
		GDEDataManager.ResetToDefault(_key,Rare_partKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(Rare_partKey, out _Rare_part);
	}
		public void Reset_SilverCoin()
	{
		GDEDataManager.ResetToDefault(_key,SilverCoinKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(SilverCoinKey, out _SilverCoin);
	}
		public void Reset_GoldCoin()
	{
		GDEDataManager.ResetToDefault(_key,GoldCoinKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(GoldCoinKey, out _GoldCoin);
	}
		public void Reset_ConceptDra()
	{
		GDEDataManager.ResetToDefault(_key,ConceptDraKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(ConceptDraKey, out _ConceptDra);
	}
		public void Reset_Special_part()
	{
		GDEDataManager.ResetToDefault(_key,Special_partKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		// This follows the same pattern as the integer resets but reads the value back with
		// TryGetFloat.
		dict.TryGetFloat(Special_partKey, out _Special_part);
	}

	public void ResetAll()
	{
					// All eight values are reset in storage before one reload, so the reload sees
					// the reset state for every field.
					GDEDataManager.ResetToDefault(_key,NowScoreKey);
				GDEDataManager.ResetToDefault(_key,SignDaysKey);
				GDEDataManager.ResetToDefault(_key,Ordinary_partKey);
				GDEDataManager.ResetToDefault(_key,Rare_partKey);
				GDEDataManager.ResetToDefault(_key,Special_partKey);
				GDEDataManager.ResetToDefault(_key,SilverCoinKey);
				GDEDataManager.ResetToDefault(_key,GoldCoinKey);
				GDEDataManager.ResetToDefault(_key,ConceptDraKey);
				// Now re-load our default data.
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		// Reloading goes through LoadFromDict, which reads the fresh dictionary and then the saved
		// data, rather than refreshing each field one by one.
		LoadFromDict(_key, dict);
	}
}
}
