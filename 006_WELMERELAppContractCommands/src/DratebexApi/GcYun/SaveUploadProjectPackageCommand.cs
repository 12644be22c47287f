/*
 * Carries a project name, an int FileSize and a FileUrl, with no return field.
 */
namespace WELMEREL.AppContract.Commands.DratebexApi.GcYun
{
    public class SaveUploadProjectPackageCommand : NY.Common.Bus.Command
    {
        public string ProjectName { get; set; }
        public int FileSize { get; set; }
        public string FileUrl { get; set; }
    }
}
