/*
 * Three saved records, a level's flags, a prize-wheel slice and a skill's level, each keep their
 * fields in private obscured values and write every change at once to saved storage under "<item
 * key>_<field>", for example "Level3_IsPlayOnce" for an item keyed Level3. LoadFromDict sets the
 * item key, reads the data file's values and then calls LoadFromSavedData. LoadFromSavedData
 * overwrites each field with its saved value and keeps the value already held where nothing is
 * saved, so a saved value beats the file's. A null dictionary skips the file step. ResetAll
 * deletes each field's saved value and reloads the item through GDEDataManager.Get and
 * LoadFromDict.
 */
namespace GameDataEditor
{
	using UnityEngine;
	using System.Collections.Generic;
	using CodeStage.AntiCheat.ObscuredTypes;
	
	/// <summary>
	/// One level's progress: whether its unlock has been revealed and whether it has been played.
	/// </summary>
	public class GDELevelData : IGDEData
	{
		public GDELevelData()
		{
			// Every saved key starts with _key, so LoadFromDict or LoadFromSavedData must set it
			// before any setter is used.
			_key = string.Empty;
		}

		public GDELevelData( string key )
		{
			_key = key;
		}

		#region Variables
		#region IsShowUnlock
		private static string IsShowUnlockKey = "IsShowUnlock";
		private ObscuredBool _IsShowUnlock;
		public ObscuredBool IsShowUnlock
		{
			get { return _IsShowUnlock;}
			set 
			{
				// Assigning the value already held writes nothing to saved storage.
				if ( _IsShowUnlock != value )
				{
					_IsShowUnlock = value; 
					// The key written here, item key plus "_" plus field name, is the same one
					// LoadFromSavedData reads and ResetToDefault is given as its two parts.
					GDEDataManager.SetBool( _key + "_" + IsShowUnlockKey, _IsShowUnlock );
				}
			}
		}
		#endregion

		#region IsPlayOnce
		private static string IsPlayOnceKey = "IsPlayOnce";
		private ObscuredBool _IsPlayOnce;
		public ObscuredBool IsPlayOnce
		{
			get { return _IsPlayOnce;}
			set 
			{
				if ( _IsPlayOnce != value )
				{
					_IsPlayOnce = value; 
					GDEDataManager.SetBool( _key + "_" + IsPlayOnceKey, _IsPlayOnce );
				}
			}
		}
		#endregion
		#endregion Variables

		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key = dataKey;
			if ( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}
			
			dict.TryGetBool( IsShowUnlockKey, out _IsShowUnlock );
			dict.TryGetBool( IsPlayOnceKey, out _IsPlayOnce );
			// Saved data is read after the file's values, so a field changed in play keeps its
			// saved value over the data file's.
			LoadFromSavedData( dataKey );
		}

		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			// The value held is the fallback, so a field with nothing saved keeps what the file
			// gave it, or on a null dictionary what it already had.
			_IsShowUnlock = (ObscuredBool)GDEDataManager.GetBool( _key + "_" + IsShowUnlockKey, _IsShowUnlock );
			_IsPlayOnce = (ObscuredBool)GDEDataManager.GetBool( _key + "_" + IsPlayOnceKey, _IsPlayOnce );
		}

		#region Reset Methods		
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, IsShowUnlockKey );
			GDEDataManager.ResetToDefault( _key, IsPlayOnceKey );
			// If Get yields no dictionary, LoadFromDict only rereads saved data; after the deletes
			// above that finds nothing, so the values already in memory stay.
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			LoadFromDict( _key, dict );
		}
		#endregion
	}
	
	/// <summary>
	/// One prize-wheel slice: name is the coin payout, probability its weight, min..max the needle's stop angles.
	/// </summary>
	public class GDEAwardDataData : IGDEData
	{
		public GDEAwardDataData()
		{
			_key = string.Empty;
		}

		public GDEAwardDataData( string key )
		{
			_key = key;
		}

		#region Variables
		#region name
		private static string nameKey = "name";
		private string _name;
		public string name
		{
			get { return _name;}
			set 
			{
				if ( _name != value )
				{
					_name = value; 
					GDEDataManager.SetString( _key + "_" + nameKey, _name );
				}
			}
		}
		#endregion

		#region probability
		private static string probabilityKey = "probability";
		private ObscuredFloat _probability;
		public ObscuredFloat probability
		{
			get { return _probability;}
			set 
			{
				if ( _probability != value )
				{
					_probability = value; 
					GDEDataManager.SetFloat( _key + "_" + probabilityKey, _probability );
				}
			}
		}
		#endregion

		#region min
		private static string minKey = "min";
		private ObscuredFloat _min;
		public ObscuredFloat min
		{
			get { return _min;}
			set 
			{
				if ( _min != value )
				{
					_min = value; 
					GDEDataManager.SetFloat( _key + "_" + minKey, _min );
				}
			}
		}
		#endregion

		#region max
		private static string maxKey = "max";
		private ObscuredFloat _max;
		public ObscuredFloat max
		{
			get { return _max;}
			set 
			{
				if ( _max != value )
				{
					_max = value; 
					GDEDataManager.SetFloat( _key + "_" + maxKey, _max );
				}
			}
		}
		#endregion
		#endregion Variables

		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key = dataKey;
			if ( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}
			
			dict.TryGetString( nameKey, out _name );
			dict.TryGetFloat( probabilityKey, out _probability );
			dict.TryGetFloat( minKey, out _min );
			dict.TryGetFloat( maxKey, out _max );
			LoadFromSavedData( dataKey );
		}

		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			// Each of the four fields falls back to the value just read from the file, as in the
			// other records.
			_name = GDEDataManager.GetString( _key + "_" + nameKey, _name );
			_probability = (ObscuredFloat)GDEDataManager.GetFloat( _key + "_" + probabilityKey, _probability );
			_min = (ObscuredFloat)GDEDataManager.GetFloat( _key + "_" + minKey, _min );
			_max = (ObscuredFloat)GDEDataManager.GetFloat( _key + "_" + maxKey, _max );
		}

		#region Reset Methods		
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, nameKey );
			GDEDataManager.ResetToDefault( _key, probabilityKey );
			GDEDataManager.ResetToDefault( _key, minKey );
			GDEDataManager.ResetToDefault( _key, maxKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			LoadFromDict( _key, dict );
		}
		#endregion
	}
	
	/// <summary>
	/// One skill's bought level.
	/// </summary>
	public class GDESkillData : IGDEData
	{
		public GDESkillData()
		{
			_key = string.Empty;
		}

		public GDESkillData( string key )
		{
			_key = key;
		}

		#region Variables
		#region NowLevel
		private static string NowLevelKey = "NowLevel";
		private ObscuredInt _NowLevel;
		public ObscuredInt NowLevel
		{
			get { return _NowLevel;}
			set 
			{
				if ( _NowLevel != value )
				{
					_NowLevel = value; 
					// A compound update such as NowLevel += 1 reads, adds and assigns through this
					// setter, so the new level is saved at once under "<key>_NowLevel".
					GDEDataManager.SetInt( _key + "_" + NowLevelKey, _NowLevel );
				}
			}
		}
		#endregion
		#endregion Variables

		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key = dataKey;
			if ( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}
			
			dict.TryGetInt( NowLevelKey, out _NowLevel );
			LoadFromSavedData( dataKey );
		}

		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			_NowLevel = (ObscuredInt)GDEDataManager.GetInt( _key + "_" + NowLevelKey, _NowLevel );
		}

		#region Reset Methods		
		public void ResetAll()
		{
			// Only the one field is cleared, and the reload then puts back the file's level, or
			// keeps the current one if the item has no entry in the file.
			GDEDataManager.ResetToDefault( _key, NowLevelKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			LoadFromDict( _key, dict );
		}
		#endregion
	}
}
