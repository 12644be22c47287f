using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NY.Cell;
using NY.Common.Utils;
using NY.Common.Extensions;
using NY.Common.Models;
using NY.Common.Exceptions;
namespace WELMEREL.Cell.Jian
{
    /// <summary>
    /// 检验批EM2信息
    /// </summary>
    public class JianModel
    {
        /// <summary>
        /// 设置参数信息
        /// </summary>
        public List<ProjectSettingModel> ProjectSettings { get; set; }
        /// <summary>
        /// 批量容量的单位
        /// </summary>
        public string CapacityUnit { get; set; }
        /// <summary>
        /// 获取模型
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        public static JianModel GetJianModel(AxCELL50Lib.AxCell cell)
        {
            string cv = null;
            // The model is stored as JSON in the string variable "global_jian_data_v2". A missing
            // variable gives null.
            if (!cell.GetStringVar("global_jian_data_v2", ref cv))
            {
                return null;
            }
            // Empty stored text deserializes to null.
            return JsonConvert.DeserializeObject<JianModel>(cv ?? string.Empty);
        }
        /// <summary>
        /// 保存模型
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="model"></param>
        public static void SaveJianModel(AxCELL50Lib.AxCell cell, JianModel model)
        {
            // A null model is saved as an empty string, and IsV2 then reports false.
            var value = string.Empty;
            if (model != null)
            {
                value = JsonConvert.SerializeObject(model);
            }
            cell.DefineStringVar("global_jian_data_v2", value);
        }
        /// <summary>
        /// 删除模型
        /// </summary>
        /// <param name="cell"></param>
        public static void RemoveJianModel(AxCELL50Lib.AxCell cell)
        {
            cell.DeleteVar(cell.GetIndex("global_jian_data_v2"));
            // Also removes the "检验批容量[]" variable, which is the marker IsJian looks for.
            cell.DeleteVar(cell.GetIndex("检验批容量[]"));
        }
        /// <summary>
        /// 判断是不是V2模型
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        public static bool IsV2(AxCELL50Lib.AxCell cell)
        {
            return !string.IsNullOrEmpty(CellUtils.GetStringVarContent(cell, "global_jian_data_v2"));
        }
        /// <summary>
        /// 判断是不是检验批
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        public static bool IsJian(AxCELL50Lib.AxCell cell)
        {
            return CellUtils.GetCellPositionByCellVar(cell, "检验批容量[]") != null;
        }
    }
    /// <summary>
    /// 参数设置信息
    /// </summary>
    public class ProjectSettingModel
    {
        /// <summary>
        /// 变量名
        /// </summary>
        public string VarName { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 是否是主项
        /// </summary>
        public bool IsPrimary { get; set; }//是否是主项
        /// <summary>
        /// 顺序
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// 检验文本参数，让AQL有权重,只能输入数字
        /// </summary>
        public CheckTextParameter CheckTextParameter { get; set; }
        /// <summary>
        /// 随机参数，没有下限按照下限3置，没有上限按照无穷大
        /// </summary>
        public RandomParameter RandomParameter { get; set; }
        /// <summary>
        /// 检验数量参数
        /// </summary>
        public AmountParameter CheckAmountParameter { get; set; }
        /// <summary>
        /// 抽样数量参数
        /// </summary>
        public AmountParameter SamplingAmountParameter { get; set; }
    }
    /// <summary>
    /// 检验文本参数，让AQL有权重,只能输入数字
    /// </summary>
    public class CheckTextParameter
    {
        /// <summary>
        /// 过关显示文字
        /// </summary>
        public List<string> PassTexts { get; set; }
        /// <summary>
        /// 未过关显示文字
        /// </summary>
        public List<string> NoPassTexts { get; set; }
    }
    /// <summary>
    /// 随机参数，没有下限按照下限3置，没有上限按照无穷大
    /// </summary>
    public class RandomParameter
    {

        /// <summary>
        /// 随机开始
        /// </summary>
        public double StartValue { get; set; }
        /// <summary>
        /// 随机结束
        /// </summary>
        public double EndValue { get; set; }
        /// <summary>
        /// 突变开始
        /// </summary>
        public double MinValue { get; set; }
        /// <summary>
        /// 突变结束
        /// </summary>
        public double MaxValue { get; set; }
    }
    /// <summary>
    /// 检验数量参数
    /// </summary>
    public class AmountParameter
    {
        /// <summary>
        /// 类型
        /// </summary>
        public AmountParameterType Type { get; set; }
        /// <summary>
        /// 最小数量
        /// </summary>
        public double? MinAmount { get; set; }
        /// <summary>
        /// 参数
        /// </summary>
        public double? Multiple { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public double? Amount { get; set; }
    }
}
