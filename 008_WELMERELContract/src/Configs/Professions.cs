/*
 * Holds a fixed table from profession ids to display names, built once and shared through
 * ProfessionNames.
 */
using System.Collections.Generic;

namespace WELMEREL.Contract.Configs
{
	/// <summary>专业配置</summary>
	public static class Professions
	{
		static Dictionary<int, string> _ProfessionsNames;

		/// <summary>
		/// The static constructor runs once, before the first use of ProfessionNames, so the table
		/// is already full for every reader.
		/// </summary>
		static Professions()
		{
			_ProfessionsNames = new Dictionary<int, string>();

			// Keys run from 1 to 10. Add throws on a duplicate key, and a repeated id here would
			// make every use of the type fail.
			_ProfessionsNames.Add(1, "房建");
			_ProfessionsNames.Add(2, "市政");
			_ProfessionsNames.Add(3, "园林");
			_ProfessionsNames.Add(4, "水利");
			_ProfessionsNames.Add(5, "公路");
			_ProfessionsNames.Add(6, "安全");
			_ProfessionsNames.Add(7, "人防");
			_ProfessionsNames.Add(8, "土地整治整理");
			_ProfessionsNames.Add(9, "电力电网");
			_ProfessionsNames.Add(10, "工业设备及管道");
		}

		/// <summary>获取专业的名称</summary>
		public static Dictionary<int, string> ProfessionNames { get { return _ProfessionsNames; } }
    }
}
