/*
 * Wraps one keyed store record that holds an int Number and a float Price. Each changed value is
 * written through GDEDataManager under "<key>_Number" or "<key>_Price". Loading takes values from
 * a dictionary first, then lets saved data override them. The reset methods restore the manager's
 * defaults and read them back.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
	public class GDEStoreData : IGDEData
	{
		private static string NumberKey = "Number";
		private static string PriceKey = "Price";

		// Need to have a parameterless constructor in order to instance of an object.
		public GDEStoreData()
		{
			_key = string.Empty;
		}

		public GDEStoreData( string key )
		{
			_key = key;
		}

		#region Accessors
		
		public int Number
		{
			get
			{
				return _Number;
			}
			set
			{
				if( _Number != value )
				{
					_Number = value;
					
					
					// Only a changed value is written, so setting the same number makes no save
					// call; with key "shop" this writes "shop_Number".
					GDEDataManager.SetInt( _key + "_" + NumberKey, _Number );
					
					
				}
			}
		}

		public float Price
		{
			get
			{
				return _Price;
			}
			set
			{
				if( _Price != value )
				{
					_Price = value;
					
					
					GDEDataManager.SetFloat( _key + "_" + PriceKey, _Price );
					
					
				}
			}
		}

		#endregion
		
		#region Member Variables

		private int _Number;
		private float _Price;

		#endregion

		#region Public Methods

		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key = dataKey;
			
			if( null == dict ) 
			{ 
				LoadFromSavedData( dataKey ); 
			} 
			else 
			{
				dict.TryGetInt( NumberKey, out _Number );
				dict.TryGetFloat( PriceKey, out _Price );

				// Saved data is read after the dictionary so stored values win over the
				// dictionary's.
				LoadFromSavedData( dataKey );
			}
		}

		public override void LoadFromSavedData( string dataKey )
		{
			// Reassign the key because both LoadFromSavedData and LoadFromDict
			// are public to this class and need to function independently.
			_key = dataKey;
			
			// The current field is passed as the fallback, so a key with no saved entry keeps the
			// value from the dictionary.
			_Number = GDEDataManager.GetInt( _key + "_" + NumberKey, _Number );
			_Price = GDEDataManager.GetFloat( _key + "_" + PriceKey, _Price );
		}

		public void Reset_Number()
		{
			GDEDataManager.ResetToDefault( _key, NumberKey );
			Dictionary<string,object> newDict;
			GDEDataManager.Get( _key, out newDict );
			newDict.TryGetInt( NumberKey, out _Number );
		}

		public void Reset_Price()
		{
			GDEDataManager.ResetToDefault( _key, PriceKey );
			Dictionary<string,object> newDict;
			GDEDataManager.Get( _key, out newDict );
			newDict.TryGetFloat( PriceKey, out _Price );
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, NumberKey );
			GDEDataManager.ResetToDefault( _key, PriceKey );
			Dictionary<string,object> newDict;
			GDEDataManager.Get (_key, out newDict);
			// Reloading through LoadFromDict reads saved data again after the defaults are taken
			// from the dictionary.
			LoadFromDict( _key, newDict );
		}
		

		#endregion
	}
}
