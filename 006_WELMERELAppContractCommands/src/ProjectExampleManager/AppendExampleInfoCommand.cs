/*
 * Bus command that describes a path as an ordered list of PathModel nodes. Each node has a name,
 * an info type and optional content sources. The command receives back the id of the created item
 * in ReturnInfoId.
 */
using System;
using System.Collections.Generic;
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectExampleManager
{
    //添加实例信息
    public class AppendExampleInfoCommand : Command
    {
        public class PathModel
        {
            public string Name { get; set; }
            /// <summary>
            /// Kind of info item this node becomes, taken from the ProjectExamples entities.
            /// </summary>
            public Contract.Entities.ProjectExamples.InfoType InfoType { get; set; }

            /// <summary>
            /// 复核分析模板ID，仅行用
            /// </summary>
            public string FbfxId { get; set; }

            /// <summary>
            /// 模板文件的URI，如果不为空则是从模单上读取内容
            /// </summary>
            public string MbUri { get; set; }

            /// <summary>
            /// 读取文本内容的匿名函数，当为null和MbUri为null时内容为空
            /// </summary>
            public NY.Common.Delegates.XFunc<byte[]> GetCellContentFunc { get; set; }
        }

        /// <summary>
        /// List order is the path order, and ReturnInfoId refers to the first node of what gets
        /// created.
        /// </summary>
        public List<PathModel> Path { get; set; }

        /// <summary>
        /// 返回已创建信息项（的第一个节点）
        /// </summary>
        public string ReturnInfoId { get; set; }
    }
}
