/*
 * Sends a number plus machine details (CPU, disk, OS, software and .NET versions) and a SignKey;
 * the ResultInfo reply holds a TokenKey and a SignKey.
 */
using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Port
{
    public class ApplyDogAccessTokenCommand : NY.Common.Bus.Command
    {
        public string Number { get; set; }

        public string CpuNumber { get; set; }

        public string Os { get; set; }

        public string DiskNumber { get; set; }

        public string SoftVersion { get; set; }

        public string NETVersion { get; set; }

        public string SignKey { get; set; }


        public  ResultInfo ReturnResult { get; set; }

        public class ResultInfo
        {
            public string TokenKey { get; set; }

            /// <summary>
            /// A separate field from the request's own SignKey.
            /// </summary>
            public string SignKey { get; set; }
        }
    }
}
