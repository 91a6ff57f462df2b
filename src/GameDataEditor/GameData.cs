/*
 * Holds persistent game records (main player stats, level design, awards, nickname level and
 * skills) as IGDEData subclasses, each bound to the data key kept in the inherited _key field.
 * Scalar values sit in ObscuredInt backing fields, and each scalar setter writes through to
 * GDEDataManager under the composite key _key + "_" + field name; list fields are saved only when
 * their Set_ method is called. LoadFromDict takes values from a dictionary first and then calls
 * LoadFromSavedData, so saved values override them. Reset methods have GDEDataManager restore
 * defaults and then copy those defaults back into the fields; custom-list resets also run ResetAll
 * on every element.
 */
namespace GameDataEditor
{
	using UnityEngine;
	using System.Collections.Generic;
	using CodeStage.AntiCheat.ObscuredTypes;
	
	/// <summary>
	/// Main player record: six obscured integer stats plus a plain int list, all stored under this
	/// instance's _key.
	/// </summary>
	public class GDEEatMainDataData : IGDEData
	{
		public GDEEatMainDataData()
		{
			_key = string.Empty;
		}

		public GDEEatMainDataData( string key )
		{
			_key = key;
		}

		#region Variables
		#region HighScore
		/// <summary>
		/// Serves two purposes: the field name inside the dictionary given to LoadFromDict, and the
		/// suffix of the saved-data key.
		/// </summary>
		private static string HighScoreKey = "HighScore";
		private ObscuredInt _HighScore;
		public ObscuredInt HighScore
		{
			get { return _HighScore;}
			set 
			{
				// Saves only when the value actually changes, so assigning the current value again
				// costs no write.
				if ( _HighScore != value )
				{
					_HighScore = value; 
					// With _key "Main", this saves under "Main_HighScore". An instance built with
					// the parameterless constructor has not been given a data key until
					// LoadFromDict or LoadFromSavedData assigns one.
					GDEDataManager.SetInt( _key + "_" + HighScoreKey, _HighScore );
				}
			}
		}
		#endregion

		#region PlayerMoney
		private static string PlayerMoneyKey = "PlayerMoney";
		private ObscuredInt _PlayerMoney;
		public ObscuredInt PlayerMoney
		{
			get { return _PlayerMoney;}
			set 
			{
				if ( _PlayerMoney != value )
				{
					_PlayerMoney = value; 
					GDEDataManager.SetInt( _key + "_" + PlayerMoneyKey, _PlayerMoney );
				}
			}
		}
		#endregion

		#region NickNameExp
		private static string NickNameExpKey = "NickNameExp";
		private ObscuredInt _NickNameExp;
		public ObscuredInt NickNameExp
		{
			get { return _NickNameExp;}
			set 
			{
				if ( _NickNameExp != value )
				{
					_NickNameExp = value; 
					GDEDataManager.SetInt( _key + "_" + NickNameExpKey, _NickNameExp );
				}
			}
		}
		#endregion

		#region LanguageType
		private static string LanguageTypeKey = "LanguageType";
		private ObscuredInt _LanguageType;
		public ObscuredInt LanguageType
		{
			get { return _LanguageType;}
			set 
			{
				if ( _LanguageType != value )
				{
					_LanguageType = value; 
					GDEDataManager.SetInt( _key + "_" + LanguageTypeKey, _LanguageType );
				}
			}
		}
		#endregion

		#region NickNameLevel
		private static string NickNameLevelKey = "NickNameLevel";
		private ObscuredInt _NickNameLevel;
		public ObscuredInt NickNameLevel
		{
			get { return _NickNameLevel;}
			set 
			{
				if ( _NickNameLevel != value )
				{
					_NickNameLevel = value; 
					GDEDataManager.SetInt( _key + "_" + NickNameLevelKey, _NickNameLevel );
				}
			}
		}
		#endregion

		#region RollTime
		private static string RollTimeKey = "RollTime";
		private ObscuredInt _RollTime;
		public ObscuredInt RollTime
		{
			get { return _RollTime;}
			set 
			{
				if ( _RollTime != value )
				{
					_RollTime = value; 
					GDEDataManager.SetInt( _key + "_" + RollTimeKey, _RollTime );
				}
			}
		}
		#endregion

		#region AllSkillUnlockLevel
		private static string AllSkillUnlockLevelKey = "AllSkillUnlockLevel";
		/// <summary>
		/// Public and mutable: changing its elements or replacing the list writes nothing by
		/// itself, so callers must follow up with Set_AllSkillUnlockLevel to save it.
		/// </summary>
		public List<int> AllSkillUnlockLevel;
		public void Set_AllSkillUnlockLevel()
		{
			// Writes the whole list at once under _key + "_AllSkillUnlockLevel".
			GDEDataManager.SetIntList( _key + "_" + AllSkillUnlockLevelKey,
				AllSkillUnlockLevel );
		}
		#endregion
		#endregion Variables

		/// <summary>
		/// Sets the data key, then fills fields from dict. A null dict skips straight to saved
		/// data, so the fields' current values act as the fallbacks.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key = dataKey;
			if ( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}
			
			// Keys missing from dict are handled inside TryGetInt; whatever ends up in the field
			// becomes the default for the saved-data lookup below.
			dict.TryGetInt( HighScoreKey, out _HighScore );
			dict.TryGetInt( PlayerMoneyKey, out _PlayerMoney );
			dict.TryGetInt( NickNameExpKey, out _NickNameExp );
			dict.TryGetInt( LanguageTypeKey, out _LanguageType );
			dict.TryGetInt( NickNameLevelKey, out _NickNameLevel );
			dict.TryGetInt( RollTimeKey, out _RollTime );
			dict.TryGetIntList( AllSkillUnlockLevelKey, out AllSkillUnlockLevel );
			// Must run after the dictionary reads: saved values then replace the dictionary
			// values, and the dictionary values serve only as defaults for keys that have no saved
			// value.
			LoadFromSavedData( dataKey );
		}

		/// <summary>
		/// Reads each field from saved data, passing the field's current value as the default. For
		/// example, a HighScore of 10 from the dictionary with nothing saved stays 10.
		/// </summary>
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			// Assigns the backing field directly rather than the property, so loading never
			// triggers the setter's write back to saved data.
			_HighScore = (ObscuredInt)GDEDataManager.GetInt( _key + "_" + HighScoreKey, _HighScore );
			_PlayerMoney = (ObscuredInt)GDEDataManager.GetInt( _key + "_" + PlayerMoneyKey, _PlayerMoney );
			_NickNameExp = (ObscuredInt)GDEDataManager.GetInt( _key + "_" + NickNameExpKey, _NickNameExp );
			_LanguageType = (ObscuredInt)GDEDataManager.GetInt( _key + "_" + LanguageTypeKey, _LanguageType );
			_NickNameLevel = (ObscuredInt)GDEDataManager.GetInt( _key + "_" + NickNameLevelKey, _NickNameLevel );
			_RollTime = (ObscuredInt)GDEDataManager.GetInt( _key + "_" + RollTimeKey, _RollTime );
			AllSkillUnlockLevel = GDEDataManager.GetIntList( _key + "_" + AllSkillUnlockLevelKey,
				AllSkillUnlockLevel );
		}

		#region Reset Methods		
		public void Reset_HighScore()
		{
			// Restores the default for this one key, then re-reads the default dictionary for _key
			// and copies only HighScore out of it.
			GDEDataManager.ResetToDefault( _key, HighScoreKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			// Writes the backing field directly, so the property setter does not save the default
			// value again.
			dict.TryGetInt( HighScoreKey, out _HighScore );
		}
		public void Reset_PlayerMoney()
		{
			GDEDataManager.ResetToDefault( _key, PlayerMoneyKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( PlayerMoneyKey, out _PlayerMoney );
		}
		public void Reset_NickNameExp()
		{
			GDEDataManager.ResetToDefault( _key, NickNameExpKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( NickNameExpKey, out _NickNameExp );
		}
		public void Reset_LanguageType()
		{
			GDEDataManager.ResetToDefault( _key, LanguageTypeKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( LanguageTypeKey, out _LanguageType );
		}
		public void Reset_NickNameLevel()
		{
			GDEDataManager.ResetToDefault( _key, NickNameLevelKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( NickNameLevelKey, out _NickNameLevel );
		}
		public void Reset_RollTime()
		{
			GDEDataManager.ResetToDefault( _key, RollTimeKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( RollTimeKey, out _RollTime );
		}
		public void Reset_AllSkillUnlockLevel()
		{
			GDEDataManager.ResetToDefault( _key, AllSkillUnlockLevelKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetIntList( AllSkillUnlockLevelKey, out AllSkillUnlockLevel );
		}

		/// <summary>
		/// Resets each stored key first, then reloads every field at once through LoadFromDict
		/// rather than reading fields one at a time.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, HighScoreKey );
			GDEDataManager.ResetToDefault( _key, PlayerMoneyKey );
			GDEDataManager.ResetToDefault( _key, NickNameExpKey );
			GDEDataManager.ResetToDefault( _key, LanguageTypeKey );
			GDEDataManager.ResetToDefault( _key, AllSkillUnlockLevelKey );
			GDEDataManager.ResetToDefault( _key, NickNameLevelKey );
			GDEDataManager.ResetToDefault( _key, RollTimeKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			// The reload reads dictionary values and then saved values, so the fields end up
			// matching whatever remains in saved data after the resets.
			LoadFromDict( _key, dict );
		}
		#endregion
	}
	
	/// <summary>
	/// Level design record: an unlocked level id plus a list of GDELevelData entries, saved
	/// together as one custom list.
	/// </summary>
	public class GDELevelDesignData : IGDEData
	{
		public GDELevelDesignData()
		{
			_key = string.Empty;
		}

		public GDELevelDesignData( string key )
		{
			_key = key;
		}

		#region Variables
		#region UnlockLevelId
		private static string UnlockLevelIdKey = "UnlockLevelId";
		private ObscuredInt _UnlockLevelId;
		public ObscuredInt UnlockLevelId
		{
			get { return _UnlockLevelId;}
			set 
			{
				if ( _UnlockLevelId != value )
				{
					_UnlockLevelId = value; 
					GDEDataManager.SetInt( _key + "_" + UnlockLevelIdKey, _UnlockLevelId );
				}
			}
		}
		#endregion

		#region AllLevelInfo
		private static string AllLevelInfoKey = "AllLevelInfo";
		public List<GDELevelData> AllLevelInfo;
		/// <summary>
		/// Saves the whole AllLevelInfo list; editing an entry alone does not update this list
		/// record.
		/// </summary>
		public void Set_AllLevelInfo()
		{
			GDEDataManager.SetCustomList( _key + "_" + AllLevelInfoKey,
				AllLevelInfo );
		}
		#endregion
		#endregion Variables

		/// <summary>
		/// Follows the same order as the main record: dictionary values first, then saved values
		/// override them.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key = dataKey;
			if ( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}
			
			dict.TryGetInt( UnlockLevelIdKey, out _UnlockLevelId );
			dict.TryGetCustomList( AllLevelInfoKey, out AllLevelInfo );
			LoadFromSavedData( dataKey );
		}

		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			_UnlockLevelId = (ObscuredInt)GDEDataManager.GetInt( _key + "_" + UnlockLevelIdKey, _UnlockLevelId );
			AllLevelInfo = GDEDataManager.GetCustomList<GDELevelData>( _key + "_" + AllLevelInfoKey,
				AllLevelInfo );
		}

		#region Reset Methods		
		public void Reset_UnlockLevelId()
		{
			GDEDataManager.ResetToDefault( _key, UnlockLevelIdKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( UnlockLevelIdKey, out _UnlockLevelId );
		}
		/// <summary>
		/// Rebuilds AllLevelInfo from the default dictionary, then from saved data with the
		/// dictionary list as fallback, and finally resets each element's own stored fields.
		/// </summary>
		public void Reset_AllLevelInfo()
		{
			GDEDataManager.ResetToDefault( _key, AllLevelInfoKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetCustomList( AllLevelInfoKey, out AllLevelInfo );
			AllLevelInfo = GDEDataManager.GetCustomList<GDELevelData>( _key + "_" + AllLevelInfoKey,
				AllLevelInfo );
			// The list must be non-null here, because ForEach is called on it without a check.
			AllLevelInfo.ForEach( x => x.ResetAll() );
		}

		/// <summary>
		/// Resets both keys, then calls Reset_AllLevelInfo so each GDELevelData is reset too, and
		/// finally reloads all fields through LoadFromDict.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, AllLevelInfoKey );
			GDEDataManager.ResetToDefault( _key, UnlockLevelIdKey );
			Reset_AllLevelInfo();
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			LoadFromDict( _key, dict );
		}
		#endregion
	}
	
	/// <summary>
	/// Award container: a single custom list of GDEAwardDataData entries under _key + "_AwardList".
	/// </summary>
	public class GDEAwardDatasData : IGDEData
	{
		public GDEAwardDatasData()
		{
			_key = string.Empty;
		}

		public GDEAwardDatasData( string key )
		{
			_key = key;
		}

		#region Variables
		#region AwardList
		private static string AwardListKey = "AwardList";
		public List<GDEAwardDataData> AwardList;
		/// <summary>
		/// Must be called after changing AwardList; the list field itself has no write-through.
		/// </summary>
		public void Set_AwardList()
		{
			GDEDataManager.SetCustomList( _key + "_" + AwardListKey,
				AwardList );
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
			
			dict.TryGetCustomList( AwardListKey, out AwardList );
			LoadFromSavedData( dataKey );
		}

		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			AwardList = GDEDataManager.GetCustomList<GDEAwardDataData>( _key + "_" + AwardListKey,
				AwardList );
		}

		#region Reset Methods		
		/// <summary>
		/// Works like Reset_AllLevelInfo: default dictionary first, then saved data with that list
		/// as fallback, then ResetAll on each award entry.
		/// </summary>
		public void Reset_AwardList()
		{
			GDEDataManager.ResetToDefault( _key, AwardListKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetCustomList( AwardListKey, out AwardList );
			AwardList = GDEDataManager.GetCustomList<GDEAwardDataData>( _key + "_" + AwardListKey,
				AwardList );
			AwardList.ForEach( x => x.ResetAll() );
		}

		/// <summary>
		/// Reset_AwardList already covers the element-level reset; the closing LoadFromDict then
		/// reloads AwardList from the dictionary and saved data.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, AwardListKey );
			Reset_AwardList();
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			LoadFromDict( _key, dict );
		}
		#endregion
	}
	
	/// <summary>
	/// Nickname progression record with three obscured integers and no lists, so its resets never
	/// cascade.
	/// </summary>
	public class GDENickNameLevelData : IGDEData
	{
		public GDENickNameLevelData()
		{
			_key = string.Empty;
		}

		public GDENickNameLevelData( string key )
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
					GDEDataManager.SetInt( _key + "_" + NowLevelKey, _NowLevel );
				}
			}
		}
		#endregion

		#region NowExp
		private static string NowExpKey = "NowExp";
		private ObscuredInt _NowExp;
		public ObscuredInt NowExp
		{
			get { return _NowExp;}
			set 
			{
				if ( _NowExp != value )
				{
					_NowExp = value; 
					GDEDataManager.SetInt( _key + "_" + NowExpKey, _NowExp );
				}
			}
		}
		#endregion

		#region NowAddBuff
		private static string NowAddBuffKey = "NowAddBuff";
		private ObscuredInt _NowAddBuff;
		public ObscuredInt NowAddBuff
		{
			get { return _NowAddBuff;}
			set 
			{
				if ( _NowAddBuff != value )
				{
					_NowAddBuff = value; 
					GDEDataManager.SetInt( _key + "_" + NowAddBuffKey, _NowAddBuff );
				}
			}
		}
		#endregion
		#endregion Variables

		/// <summary>
		/// A null dict means only saved values are read, with current field values as defaults.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key = dataKey;
			if ( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}
			
			dict.TryGetInt( NowLevelKey, out _NowLevel );
			dict.TryGetInt( NowExpKey, out _NowExp );
			dict.TryGetInt( NowAddBuffKey, out _NowAddBuff );
			LoadFromSavedData( dataKey );
		}

		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			_NowLevel = (ObscuredInt)GDEDataManager.GetInt( _key + "_" + NowLevelKey, _NowLevel );
			_NowExp = (ObscuredInt)GDEDataManager.GetInt( _key + "_" + NowExpKey, _NowExp );
			_NowAddBuff = (ObscuredInt)GDEDataManager.GetInt( _key + "_" + NowAddBuffKey, _NowAddBuff );
		}

		#region Reset Methods		
		public void Reset_NowLevel()
		{
			GDEDataManager.ResetToDefault( _key, NowLevelKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( NowLevelKey, out _NowLevel );
		}
		public void Reset_NowExp()
		{
			GDEDataManager.ResetToDefault( _key, NowExpKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( NowExpKey, out _NowExp );
		}
		public void Reset_NowAddBuff()
		{
			GDEDataManager.ResetToDefault( _key, NowAddBuffKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( NowAddBuffKey, out _NowAddBuff );
		}

		/// <summary>
		/// Resets all three keys first, then reloads them in one pass through LoadFromDict.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, NowLevelKey );
			GDEDataManager.ResetToDefault( _key, NowExpKey );
			GDEDataManager.ResetToDefault( _key, NowAddBuffKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			LoadFromDict( _key, dict );
		}
		#endregion
	}
	
	/// <summary>
	/// Skill container: one custom list of GDESkillData entries under _key + "_AllSkill".
	/// </summary>
	public class GDESkillManagerData : IGDEData
	{
		public GDESkillManagerData()
		{
			_key = string.Empty;
		}

		public GDESkillManagerData( string key )
		{
			_key = key;
		}

		#region Variables
		#region AllSkill
		private static string AllSkillKey = "AllSkill";
		public List<GDESkillData> AllSkill;
		/// <summary>
		/// Call this after editing AllSkill so the list record is written; there is no setter to do
		/// it.
		/// </summary>
		public void Set_AllSkill()
		{
			GDEDataManager.SetCustomList( _key + "_" + AllSkillKey,
				AllSkill );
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
			
			dict.TryGetCustomList( AllSkillKey, out AllSkill );
			LoadFromSavedData( dataKey );
		}

		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			AllSkill = GDEDataManager.GetCustomList<GDESkillData>( _key + "_" + AllSkillKey,
				AllSkill );
		}

		#region Reset Methods		
		/// <summary>
		/// Reloads AllSkill from the defaults and then from saved data, and afterwards resets every
		/// GDESkillData entry in it.
		/// </summary>
		public void Reset_AllSkill()
		{
			GDEDataManager.ResetToDefault( _key, AllSkillKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetCustomList( AllSkillKey, out AllSkill );
			AllSkill = GDEDataManager.GetCustomList<GDESkillData>( _key + "_" + AllSkillKey,
				AllSkill );
			AllSkill.ForEach( x => x.ResetAll() );
		}

		/// <summary>
		/// Resets the list key, cascades ResetAll into each skill through Reset_AllSkill, then
		/// reloads AllSkill through LoadFromDict.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, AllSkillKey );
			Reset_AllSkill();
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			LoadFromDict( _key, dict );
		}
		#endregion
	}
}
