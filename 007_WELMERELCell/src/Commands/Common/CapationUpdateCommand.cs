/*
 * Bundles the control, a byte array of cell content, random-generation options and two delegates.
 * The jian list and the continue check are produced only when those delegates are invoked.
 */
using AxCELL50Lib;
using NY.Common.Bus;
using NY.Common.Delegates;
using System;
using System.Collections.Generic;

namespace WELMEREL.Cell.Commands.Common
{
    public class CapationUpdateCommand : Command
    {
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
        /// <summary>
        /// 三.检验依据的检验数据内容
        /// </summary>
        public byte[] XiangCellContent { get; set; }
        public XFunc<List<JianModel>> GetJianListFunc { get; set; }
        /// <summary>
        /// 生成随机数
        /// </summary>
        public bool BuildRandom { get; set; }
        /// <summary>
        /// 随机生成结果合格百分比
        /// </summary>
        public int RandomPassPercent { get; set; }
        public string JianCheckRecordFormat { get; set; }
        public XFunc<bool> CheckContinuteFunc { get; set; }

        /// <summary>
        /// Each entry pairs a getter and a save action for its own byte-array cell content, so the
        /// content can be loaded and written back one entry at a time.
        /// </summary>
        public class JianModel
        {
            public string Name { get; set; }
            public string FbfxName { get; set; }
            public XFunc<byte[]> GetCellContentFunc { get; set; }
            public Action<byte[]> SaveCellContentAction { get; set; }

        }
    }
}
