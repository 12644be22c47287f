using System.Collections.Generic;
using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.AppData
{
    /// <summary>
    /// 获取最近登录过的用户名和密码码（Item1 用户名，Item2 密码码）
    /// </summary>
    public class GetLoginUserDataCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// This stays null until a handler sets it.
        /// </summary>
        public List<XTuple<string, string>> ReturnNearestLoginUserAndPasswordCodes { get; set; }
    }
}
