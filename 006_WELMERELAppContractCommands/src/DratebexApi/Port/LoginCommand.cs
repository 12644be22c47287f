/*
 * Login request with credentials and machine details; ResultModel returns a user name, TokenKey,
 * SignKey and a string dictionary of UserStates.
 */
using System.Collections.Generic;
using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Port
{
    public class LoginCommand : NY.Common.Bus.Command
    {
        public string LoginName { get; set; }

        public string Password { get; set; }

        public string CpuNumber { get; set; }

        public string Os { get; set; }

        public string DiskNumber { get; set; }

        public string SoftVersion { get; set; }

        public string NETVersion { get; set; }

        public ResultModel ReturnResult { get; set; }

        public class ResultModel
        {
            public string UserName { get; set; }

            public string TokenKey { get; set; }

            public string SignKey { get; set; }

            /// <summary>
            /// Same type as GetUserStatesCommand's ReturnUserStates, a string-to-string dictionary.
            /// </summary>
            public Dictionary<string, string> UserStates { get; set; }
        }
    }
}
