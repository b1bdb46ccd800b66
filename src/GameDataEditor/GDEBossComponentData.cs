/*
 * Holds one boss-component record as eight typed fields, synced with GDEDataManager under keys
 * made of the record key, an underscore and each field's key name. LoadFromDict reads the record
 * dictionary and then lets LoadFromSavedData read saved entries over it. Property setters write a
 * changed value back at once, and the Reset_ methods and ResetAll restore defaults and then read
 * the affected fields again. Here armoured and armouredAdd are floats, stored and read with the
 * Float calls, while the boss attribute record keeps fields with the same key names as ints.
 */
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
	public class GDEBossComponentData: IGDEData
	{
		/// <summary>
		/// Filled directly by the load and reset methods, bypassing the setters, so loading does
		/// not write anything back.
		/// </summary>
		private bool _isUnite;
		private bool _isEliminate;
		private int _GunNumber;
		private int _GunIndex1;
		private int _GunIndex2;
		private int _Score;
		private float _armoured;
		private float _armouredAdd;
		
		/// <summary>
		/// Key starts empty and must be set by a Load method before the setters build meaningful
		/// composite keys.
		/// </summary>
		public GDEBossComponentData()
		{
			_key = string.Empty;
		}
		
		/// <summary>
		/// Sets the key only, and the fields stay at their C# defaults until a Load method runs.
		/// </summary>
		public GDEBossComponentData(string key)
		{
			_key = key;
		}
		
		/// <summary>
		/// Used as dictionary lookup names and as the suffix of the stored key, for example "part1"
		/// plus "_" plus "Score" gives "part1_Score".
		/// </summary>
		private static string isUniteKey = "isUnite";
		private static string isEliminateKey = "isEliminate";
		private static string GunNumberKey = "GunNumber";
		private static string GunIndex1Key = "GunIndex1";
		private static string GunIndex2Key = "GunIndex2";
		private static string ScoreKey = "Score";
		private static string armouredKey = "armoured";
		private static string armouredAddKey = "armouredAdd";
		
		/// <summary>
		/// The getter returns the cache, and the setter writes through SetBool only when the new
		/// value differs from the cached one.
		/// </summary>
		public bool isUnite
		{
			get
			{
				return _isUnite;
			}
			set
			{ 
				if(_isUnite != value)
				{
					_isUnite = value;
					GDEDataManager.SetBool( _key + "_" + isUniteKey,  _isUnite);
				}
			}
		}
		
		public bool isEliminate
		{
			get
			{
				return _isEliminate;
			}
			set
			{ 
				if(_isEliminate != value)
				{
					_isEliminate = value;
					GDEDataManager.SetBool( _key + "_" + isEliminateKey,  _isEliminate);
				}
			}
		}
		
		public int GunNumber
		{
			get
			{
				return _GunNumber;
			}
			set
			{ 
				if(_GunNumber != value)
				{
					_GunNumber = value;
					GDEDataManager.SetInt( _key + "_" + GunNumberKey,  _GunNumber);
				}
			}
		}
		
		public int GunIndex1
		{
			get
			{
				return _GunIndex1;
			}
			set
			{ 
				if(_GunIndex1 != value)
				{
					_GunIndex1 = value;
					GDEDataManager.SetInt( _key + "_" + GunIndex1Key,  _GunIndex1);
				}
			}
		}
		
		public int GunIndex2
		{
			get
			{
				return _GunIndex2;
			}
			set
			{ 
				if(_GunIndex2 != value)
				{
					_GunIndex2 = value;
					GDEDataManager.SetInt( _key + "_" + GunIndex2Key,  _GunIndex2);
				}
			}
		}
		
		public int Score
		{
			get
			{
				return _Score;
			}
			set
			{ 
				if(_Score != value)
				{
					_Score = value;
					GDEDataManager.SetInt( _key + "_" + ScoreKey,  _Score);
				}
			}
		}
		
		public float armoured
		{
			get
			{
				return _armoured;
			}
			set
			{ 
				// Float equality is exact, so even a tiny change such as 1.0 to 1.0000001 causes a
				// SetFloat write.
				if(_armoured != value)
				{
					_armoured = value;
					GDEDataManager.SetFloat( _key + "_" + armouredKey,  _armoured);
				}
			}
		}
		
		public float armouredAdd
		{
			get
			{
				return _armouredAdd;
			}
			set
			{ 
				if(_armouredAdd != value)
				{
					_armouredAdd = value;
					GDEDataManager.SetFloat( _key + "_" + armouredAddKey,  _armouredAdd);
				}
			}
		}
		
		
		/// <summary>
		/// Sets the key before anything else, because every composite key depends on it, and a null
		/// dictionary falls back to saved data only.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
		{
			_key = dataKey;
			
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
			// Each out argument must be assigned by its helper under C# rules, so a missing
			// dictionary key still overwrites the field.
			dict.TryGetBool(isUniteKey, out _isUnite);
			dict.TryGetBool(isEliminateKey, out _isEliminate);
			dict.TryGetInt(GunNumberKey, out _GunNumber);
			dict.TryGetInt(GunIndex1Key, out _GunIndex1);
			dict.TryGetInt(GunIndex2Key, out _GunIndex2);
			dict.TryGetInt(ScoreKey, out _Score);
			dict.TryGetFloat(armouredKey, out _armoured);
			dict.TryGetFloat(armouredAddKey, out _armouredAdd);
			
			// Saved entries are read last, so they are applied over the values taken from the
			// dictionary.
			LoadFromSavedData(dataKey);
		}
		
		/// <summary>
		/// Each read passes the current field value as its second argument, so a field with no
		/// saved entry starts from the value it already holds.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			_isUnite = GDEDataManager.GetBool(_key  + "_" + isUniteKey, _isUnite);
			_isEliminate = GDEDataManager.GetBool(_key  + "_" + isEliminateKey, _isEliminate);
			_GunNumber = GDEDataManager.GetInt(_key  + "_" + GunNumberKey, _GunNumber);
			_GunIndex1 = GDEDataManager.GetInt(_key  + "_" + GunIndex1Key, _GunIndex1);
			_GunIndex2 = GDEDataManager.GetInt(_key  + "_" + GunIndex2Key, _GunIndex2);
			_Score = GDEDataManager.GetInt(_key  + "_" + ScoreKey, _Score);
			_armoured = GDEDataManager.GetFloat(_key  + "_" + armouredKey, _armoured);
			_armouredAdd = GDEDataManager.GetFloat(_key  + "_" + armouredAddKey, _armouredAdd);
			
		}
		
		/// <summary>
		/// Resets one field's entry, then fetches the record dictionary again and reads only this
		/// field from it, leaving the other seven fields untouched.
		/// </summary>
		public void Reset_isUnite()
		{
			GDEDataManager.ResetToDefault(_key,  isUniteKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetBool(isUniteKey, out _isUnite);
			
		}
		
		public void Reset_isEliminate()
		{
			GDEDataManager.ResetToDefault(_key,  isEliminateKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetBool(isEliminateKey, out _isEliminate);
			
		}
		
		public void Reset_GunNumber()
		{
			GDEDataManager.ResetToDefault(_key,  GunNumberKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetInt(GunNumberKey, out _GunNumber);
			
		}
		
		public void Reset_GunIndex1()
		{
			GDEDataManager.ResetToDefault(_key,  GunIndex1Key);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetInt(GunIndex1Key, out _GunIndex1);
			
		}
		
		public void Reset_GunIndex2()
		{
			GDEDataManager.ResetToDefault(_key,  GunIndex2Key);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetInt(GunIndex2Key, out _GunIndex2);
			
		}
		
		public void Reset_Score()
		{
			GDEDataManager.ResetToDefault(_key,  ScoreKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetInt(ScoreKey, out _Score);
			
		}
		
		public void Reset_armoured()
		{
			GDEDataManager.ResetToDefault(_key,  armouredKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetFloat(armouredKey, out _armoured);
			
		}
		
		public void Reset_armouredAdd()
		{
			GDEDataManager.ResetToDefault(_key,  armouredAddKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetFloat(armouredAddKey, out _armouredAdd);
			
		}
		
		/// <summary>
		/// Resets all eight field keys and then reloads through LoadFromDict, which also re-applies
		/// saved entries, or reads only saved entries if Get returns no dictionary.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key,  isUniteKey);
			GDEDataManager.ResetToDefault(_key,  armouredKey);
			GDEDataManager.ResetToDefault(_key,  armouredAddKey);
			GDEDataManager.ResetToDefault(_key,  GunNumberKey);
			GDEDataManager.ResetToDefault(_key,  GunIndex1Key);
			GDEDataManager.ResetToDefault(_key,  GunIndex2Key);
			GDEDataManager.ResetToDefault(_key,  ScoreKey);
			GDEDataManager.ResetToDefault(_key,  isEliminateKey);
			
			Dictionary<string,object> _dict;
			GDEDataManager.Get(_key,out _dict);
			LoadFromDict(_key, _dict);
		}
	}
}
