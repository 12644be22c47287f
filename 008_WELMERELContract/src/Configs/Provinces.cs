/*
 * Holds a fixed table from province ids to display names, filled once by the static constructor.
 * ProvinceNames returns that one shared dictionary, so any change a caller makes is seen by all
 * later readers.
 */
using System.Collections.Generic;

namespace WELMEREL.Contract.Configs
{
	/// <summary>省份配置</summary>
	public static class Provinces
	{
		static Dictionary<int, string> _provinceNames;

		/// <summary>
		/// Runs once, before the first read of ProvinceNames; if it throws, every later use of the
		/// type throws TypeInitializationException.
		/// </summary>
		static Provinces()
		{
			_provinceNames = new Dictionary<int, string>();

            // Keys run from 1 to 31 with no gaps. ProvinceNames[31] yields the last entry added,
            // while a missing key such as 0 or 32 makes the indexer throw KeyNotFoundException, so
            // use TryGetValue for ids that come from outside.
            _provinceNames.Add(1, "福建");
            _provinceNames.Add(2, "广东");
            _provinceNames.Add(3, "安徽");
            _provinceNames.Add(4, "北京");
            _provinceNames.Add(5, "甘肃");
            _provinceNames.Add(6, "广西");
            _provinceNames.Add(7, "贵州");
            _provinceNames.Add(8, "海南");
            _provinceNames.Add(9, "河北");
            _provinceNames.Add(10, "河南");
            _provinceNames.Add(11, "黑龙江");
            _provinceNames.Add(12, "湖北");
            _provinceNames.Add(13, "湖南");
            _provinceNames.Add(14, "吉林");
            _provinceNames.Add(15, "江苏");
            _provinceNames.Add(16, "江西");
            _provinceNames.Add(17, "辽宁");
            _provinceNames.Add(18, "内蒙古");
            _provinceNames.Add(19, "宁夏");
            _provinceNames.Add(20, "青海");
            _provinceNames.Add(21, "山东");
            _provinceNames.Add(22, "山西");
            _provinceNames.Add(23, "陕西");
            _provinceNames.Add(24, "上海");
            _provinceNames.Add(25, "四川");
            _provinceNames.Add(26, "天津");
            _provinceNames.Add(27, "西藏");
            _provinceNames.Add(28, "新疆");
            _provinceNames.Add(29, "云南");
            _provinceNames.Add(30, "浙江");
            _provinceNames.Add(31, "重庆");
		}

		/// <summary>获取省份的名称</summary>
		public static Dictionary<int, string> ProvinceNames { get { return _provinceNames; } }
    }
}
