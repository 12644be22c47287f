/*
 * Asks to upload a project package with a given name and size; Result carries an access id,
 * bucket, region, policy, signature and target path.
 */
using System.IO;
using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.GcYun
{
    public class ApplyUploadProjectPackageCommand : NY.Common.Bus.Command
    {
        public string ProjectName { get; set; }

        /// <summary>
        /// An int, so sizes above int.MaxValue (2,147,483,647 bytes) do not fit.
        /// </summary>
        public int FileSize { get; set; }

        public Result ReturnResult { get; set; }

        public class Result
        {
            public string AccessId { get; set; }
            public string Bucket { get; set; }
            public string Region { get; set; }
            public string Policy { get; set; }
            public string Signature { get; set; }
            public string Path { get; set; }
        }
    }
}
