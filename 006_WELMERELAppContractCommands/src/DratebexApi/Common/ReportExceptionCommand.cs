/*
 * Batches exception reports: Exceptions is a list of ExceptionItem, each holding a type name,
 * message and stack trace as plain strings, so no Exception object is carried.
 */
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DratebexApi.Common
{
    public class ReportExceptionCommand : NY.Common.Bus.Command
    {
        public List<ExceptionItem> Exceptions { get; set; }


        public class ExceptionItem
        {
            /// <summary>
            /// 异常类型名称
            /// </summary>
            public string ErrorTypeName { get; set; }

            /// <summary>
            /// 异常信息
            /// </summary>
            public string Message { get; set; }

            /// <summary>
            /// 异常栈
            /// </summary>
            public string StackTrace { get; set; }
        }
    }
}
