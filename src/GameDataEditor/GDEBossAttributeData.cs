/*
 * Holds one boss record as sixteen typed fields and keeps them in step with GDEDataManager, which
 * stores each value under a composite key of the record key, an underscore and the field's key
 * name. Callers first give the record its key and values through LoadFromDict or
 * LoadFromSavedData. In LoadFromDict the values from the dictionary are read first, and then
 * LoadFromSavedData reads the saved entries over them. After loading, each property setter writes
 * a changed value straight back to the manager. Each Reset_ method and ResetAll asks the manager
 * to restore defaults and then reads the affected fields again from the dictionary that Get
 * returns for the record key.
 */
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
	public class GDEBossAttributeData: IGDEData
	{
		/// <summary>
		/// Backing fields that the load and reset methods fill directly, without going through the
		/// setters, so loading never triggers a write back to GDEDataManager.
		/// </summary>
		private bool _isTurn;
		private bool _isEliminate;
		private int _EnemyIndex;
		private int _armoured;
		private int _armouredAdd;
		private int _MaxLevel;
		private int _GunNumber;
		private int _GunIndex1;
		private int _GunIndex2;
		private int _GunIndex3;
		private int _GunIndex4;
		private int _GunIndex5;
		private int _HitHarm;
		private int _NodeIndex;
		private int _Score;
		private string _EnemyType;
		
		/// <summary>
		/// Leaves the key empty until LoadFromDict or LoadFromSavedData assigns one, so a real key
		/// must be loaded before the setters or Reset methods are used.
		/// </summary>
		public GDEBossAttributeData()
		{
			_key = string.Empty;
		}
		
		/// <summary>
		/// Only stores the key and loads nothing, so every field keeps its C# default (false, 0 or
		/// null) until a Load method runs.
		/// </summary>
		public GDEBossAttributeData(string key)
		{
			_key = key;
		}
		
		/// <summary>
		/// Field names serve two roles: they are the lookup keys inside the record dictionary, and
		/// they are the suffix of the stored key, for example "boss1" plus "_" plus "isTurn" gives
		/// "boss1_isTurn".
		/// </summary>
		private static string isTurnKey = "isTurn";
		private static string isEliminateKey = "isEliminate";
		private static string EnemyIndexKey = "EnemyIndex";
		private static string armouredKey = "armoured";
		private static string armouredAddKey = "armouredAdd";
		private static string MaxLevelKey = "MaxLevel";
		private static string GunNumberKey = "GunNumber";
		private static string GunIndex1Key = "GunIndex1";
		private static string GunIndex2Key = "GunIndex2";
		private static string GunIndex3Key = "GunIndex3";
		private static string GunIndex4Key = "GunIndex4";
		private static string GunIndex5Key = "GunIndex5";
		private static string HitHarmKey = "HitHarm";
		private static string NodeIndexKey = "NodeIndex";
		private static string ScoreKey = "Score";
		private static string EnemyTypeKey = "EnemyType";
		
		/// <summary>
		/// Every property here follows one pattern: the getter returns the cached field, and the
		/// setter updates the field and persists it under the composite key.
		/// </summary>
		public bool isTurn
		{
			get
			{
				return _isTurn;
			}
			set
			{ 
				// Assigning the value the field already holds skips SetBool, so repeated
				// assignments cause no writes.
				if(_isTurn != value)
				{
					_isTurn = value;
					GDEDataManager.SetBool( _key + "_" + isTurnKey,  _isTurn);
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
		
		/// <summary>
		/// Int properties persist through SetInt under the same composite key that
		/// LoadFromSavedData later reads with GetInt, so the key name must match in both places.
		/// </summary>
		public int EnemyIndex
		{
			get
			{
				return _EnemyIndex;
			}
			set
			{ 
				if(_EnemyIndex != value)
				{
					_EnemyIndex = value;
					GDEDataManager.SetInt( _key + "_" + EnemyIndexKey,  _EnemyIndex);
				}
			}
		}
		
		public int armoured
		{
			get
			{
				return _armoured;
			}
			set
			{ 
				if(_armoured != value)
				{
					_armoured = value;
					GDEDataManager.SetInt( _key + "_" + armouredKey,  _armoured);
				}
			}
		}
		
		public int armouredAdd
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
					GDEDataManager.SetInt( _key + "_" + armouredAddKey,  _armouredAdd);
				}
			}
		}
		
		public int MaxLevel
		{
			get
			{
				return _MaxLevel;
			}
			set
			{ 
				if(_MaxLevel != value)
				{
					_MaxLevel = value;
					GDEDataManager.SetInt( _key + "_" + MaxLevelKey,  _MaxLevel);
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
		
		public int GunIndex3
		{
			get
			{
				return _GunIndex3;
			}
			set
			{ 
				if(_GunIndex3 != value)
				{
					_GunIndex3 = value;
					GDEDataManager.SetInt( _key + "_" + GunIndex3Key,  _GunIndex3);
				}
			}
		}
		
		public int GunIndex4
		{
			get
			{
				return _GunIndex4;
			}
			set
			{ 
				if(_GunIndex4 != value)
				{
					_GunIndex4 = value;
					GDEDataManager.SetInt( _key + "_" + GunIndex4Key,  _GunIndex4);
				}
			}
		}
		
		public int GunIndex5
		{
			get
			{
				return _GunIndex5;
			}
			set
			{ 
				if(_GunIndex5 != value)
				{
					_GunIndex5 = value;
					GDEDataManager.SetInt( _key + "_" + GunIndex5Key,  _GunIndex5);
				}
			}
		}
		
		public int HitHarm
		{
			get
			{
				return _HitHarm;
			}
			set
			{ 
				if(_HitHarm != value)
				{
					_HitHarm = value;
					GDEDataManager.SetInt( _key + "_" + HitHarmKey,  _HitHarm);
				}
			}
		}
		
		public int NodeIndex
		{
			get
			{
				return _NodeIndex;
			}
			set
			{ 
				if(_NodeIndex != value)
				{
					_NodeIndex = value;
					GDEDataManager.SetInt( _key + "_" + NodeIndexKey,  _NodeIndex);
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
		
		/// <summary>
		/// The string != operator compares by value, so assigning an equal string, or null when the
		/// field is already null, does not call SetString.
		/// </summary>
		public string EnemyType
		{
			get
			{
				return _EnemyType;
			}
			set
			{ 
				if(_EnemyType != value)
				{
					_EnemyType = value;
					GDEDataManager.SetString( _key + "_" + EnemyTypeKey,  _EnemyType);
				}
			}
		}
		
		
		/// <summary>
		/// Stores the key first, because LoadFromSavedData and the setters build every composite
		/// key from it.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
		{
			_key = dataKey;
			
			// With no dictionary, only saved entries are read, so fields that have no saved entry
			// keep the values they had before the call.
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
			// The values are passed as out arguments, so the C# language requires each helper to
			// assign the field, even when the key is absent from the dictionary.
			dict.TryGetBool(isTurnKey, out _isTurn);
			dict.TryGetBool(isEliminateKey, out _isEliminate);
			dict.TryGetInt(EnemyIndexKey, out _EnemyIndex);
			dict.TryGetInt(armouredKey, out _armoured);
			dict.TryGetInt(armouredAddKey, out _armouredAdd);
			dict.TryGetInt(MaxLevelKey, out _MaxLevel);
			dict.TryGetInt(GunNumberKey, out _GunNumber);
			dict.TryGetInt(GunIndex1Key, out _GunIndex1);
			dict.TryGetInt(GunIndex2Key, out _GunIndex2);
			dict.TryGetInt(GunIndex3Key, out _GunIndex3);
			dict.TryGetInt(GunIndex4Key, out _GunIndex4);
			dict.TryGetInt(GunIndex5Key, out _GunIndex5);
			dict.TryGetInt(HitHarmKey, out _HitHarm);
			dict.TryGetInt(NodeIndexKey, out _NodeIndex);
			dict.TryGetInt(ScoreKey, out _Score);
			dict.TryGetString(EnemyTypeKey, out _EnemyType);
			
			// Runs after the dictionary reads, so saved values read under the composite keys are
			// applied on top of the values from the dictionary.
			LoadFromSavedData(dataKey);
		}
		
		/// <summary>
		/// Re-stores the key, because this method is also called on its own and not only from
		/// LoadFromDict.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			// The current field value goes in as the second argument, so the value that
			// LoadFromDict has just read from the dictionary is what this read starts from.
			_isTurn = GDEDataManager.GetBool(_key  + "_" + isTurnKey, _isTurn);
			_isEliminate = GDEDataManager.GetBool(_key  + "_" + isEliminateKey, _isEliminate);
			_EnemyIndex = GDEDataManager.GetInt(_key  + "_" + EnemyIndexKey, _EnemyIndex);
			_armoured = GDEDataManager.GetInt(_key  + "_" + armouredKey, _armoured);
			_armouredAdd = GDEDataManager.GetInt(_key  + "_" + armouredAddKey, _armouredAdd);
			_MaxLevel = GDEDataManager.GetInt(_key  + "_" + MaxLevelKey, _MaxLevel);
			_GunNumber = GDEDataManager.GetInt(_key  + "_" + GunNumberKey, _GunNumber);
			_GunIndex1 = GDEDataManager.GetInt(_key  + "_" + GunIndex1Key, _GunIndex1);
			_GunIndex2 = GDEDataManager.GetInt(_key  + "_" + GunIndex2Key, _GunIndex2);
			_GunIndex3 = GDEDataManager.GetInt(_key  + "_" + GunIndex3Key, _GunIndex3);
			_GunIndex4 = GDEDataManager.GetInt(_key  + "_" + GunIndex4Key, _GunIndex4);
			_GunIndex5 = GDEDataManager.GetInt(_key  + "_" + GunIndex5Key, _GunIndex5);
			_HitHarm = GDEDataManager.GetInt(_key  + "_" + HitHarmKey, _HitHarm);
			_NodeIndex = GDEDataManager.GetInt(_key  + "_" + NodeIndexKey, _NodeIndex);
			_Score = GDEDataManager.GetInt(_key  + "_" + ScoreKey, _Score);
			_EnemyType = GDEDataManager.GetString(_key  + "_" + EnemyTypeKey, _EnemyType);
			
		}
		
		/// <summary>
		/// Each Reset_ method works the same way: it resets one field's entry under the record key,
		/// fetches that record's dictionary again and reads only that field back, and the other
		/// fields are left as they were.
		/// </summary>
		public void Reset_isTurn()
		{
			GDEDataManager.ResetToDefault(_key,  isTurnKey);
			Dictionary<string,object> _dict;
			
			// Get is called after ResetToDefault, so the field is read from the dictionary once
			// the reset has been applied.
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetBool(isTurnKey, out _isTurn);
			
		}
		
		public void Reset_isEliminate()
		{
			GDEDataManager.ResetToDefault(_key,  isEliminateKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetBool(isEliminateKey, out _isEliminate);
			
		}
		
		public void Reset_EnemyIndex()
		{
			GDEDataManager.ResetToDefault(_key,  EnemyIndexKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetInt(EnemyIndexKey, out _EnemyIndex);
			
		}
		
		public void Reset_armoured()
		{
			GDEDataManager.ResetToDefault(_key,  armouredKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetInt(armouredKey, out _armoured);
			
		}
		
		public void Reset_armouredAdd()
		{
			GDEDataManager.ResetToDefault(_key,  armouredAddKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetInt(armouredAddKey, out _armouredAdd);
			
		}
		
		public void Reset_MaxLevel()
		{
			GDEDataManager.ResetToDefault(_key,  MaxLevelKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetInt(MaxLevelKey, out _MaxLevel);
			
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
		
		public void Reset_GunIndex3()
		{
			GDEDataManager.ResetToDefault(_key,  GunIndex3Key);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetInt(GunIndex3Key, out _GunIndex3);
			
		}
		
		public void Reset_GunIndex4()
		{
			GDEDataManager.ResetToDefault(_key,  GunIndex4Key);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetInt(GunIndex4Key, out _GunIndex4);
			
		}
		
		public void Reset_GunIndex5()
		{
			GDEDataManager.ResetToDefault(_key,  GunIndex5Key);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetInt(GunIndex5Key, out _GunIndex5);
			
		}
		
		public void Reset_HitHarm()
		{
			GDEDataManager.ResetToDefault(_key,  HitHarmKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetInt(HitHarmKey, out _HitHarm);
			
		}
		
		public void Reset_NodeIndex()
		{
			GDEDataManager.ResetToDefault(_key,  NodeIndexKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetInt(NodeIndexKey, out _NodeIndex);
			
		}
		
		public void Reset_Score()
		{
			GDEDataManager.ResetToDefault(_key,  ScoreKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetInt(ScoreKey, out _Score);
			
		}
		
		public void Reset_EnemyType()
		{
			GDEDataManager.ResetToDefault(_key,  EnemyTypeKey);
			Dictionary<string,object> _dict;
			
			GDEDataManager.Get(_key,out _dict);
			_dict.TryGetString(EnemyTypeKey, out _EnemyType);
			
		}
		
		/// <summary>
		/// Resets all sixteen field keys. The order differs from the declaration order, but each
		/// key is reset once.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key,  EnemyTypeKey);
			GDEDataManager.ResetToDefault(_key,  EnemyIndexKey);
			GDEDataManager.ResetToDefault(_key,  armouredKey);
			GDEDataManager.ResetToDefault(_key,  armouredAddKey);
			GDEDataManager.ResetToDefault(_key,  MaxLevelKey);
			GDEDataManager.ResetToDefault(_key,  GunNumberKey);
			GDEDataManager.ResetToDefault(_key,  GunIndex1Key);
			GDEDataManager.ResetToDefault(_key,  GunIndex2Key);
			GDEDataManager.ResetToDefault(_key,  GunIndex3Key);
			GDEDataManager.ResetToDefault(_key,  GunIndex4Key);
			GDEDataManager.ResetToDefault(_key,  GunIndex5Key);
			GDEDataManager.ResetToDefault(_key,  HitHarmKey);
			GDEDataManager.ResetToDefault(_key,  isTurnKey);
			GDEDataManager.ResetToDefault(_key,  NodeIndexKey);
			GDEDataManager.ResetToDefault(_key,  ScoreKey);
			GDEDataManager.ResetToDefault(_key,  isEliminateKey);
			
			// Reloads through LoadFromDict and not through the single-field readers, so
			// LoadFromSavedData runs as well, and a null dictionary from Get falls back to reading
			// saved entries only.
			Dictionary<string,object> _dict;
			GDEDataManager.Get(_key,out _dict);
			LoadFromDict(_key, _dict);
		}
	}
}
