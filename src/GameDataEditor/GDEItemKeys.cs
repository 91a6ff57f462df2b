namespace GameDataEditor
{
	/// <summary>
	/// Keys of the top-level items in the EAT data file.
	/// </summary>
	public static class GDEItemKeys
	{
		public static string EatMainData_EatMainData = "EatMainData";
		public static string LevelDesign_LevelDesign = "LevelDesign";
		public static string AwardDatas_AwardDatas = "AwardDatas";
		public static string NickNameLevel_NickNameLevel = "NickNameLevel";
		public static string SkillManager_SkillManager = "SkillManager";
	}
}
