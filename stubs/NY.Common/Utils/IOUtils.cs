// Stand-in for NY.Common.Utils.IOUtils (in-house framework): written from its callers.
using System.IO;

namespace NY.Common.Utils
{
    public static class IOUtils
    {
        public static string PathCombine(params string[] paths)
        {
            return Path.Combine(paths);
        }

        /// <summary>
        /// 目标目录不存在时先建
        /// </summary>
        public static void CopyFile(string sourceFileName, string destFileName, bool overwrite)
        {
            CreateDirectoryForFileIfNot(destFileName);
            File.Copy(sourceFileName, destFileName, overwrite);
        }

        /// <summary>
        /// 递归复制，同名文件覆盖
        /// </summary>
        public static void CopyDirectory(string sourceDir, string destDir)
        {
            Directory.CreateDirectory(destDir);
            foreach (var file in Directory.GetFiles(sourceDir))
                File.Copy(file, Path.Combine(destDir, Path.GetFileName(file)), true);
            foreach (var dir in Directory.GetDirectories(sourceDir))
                CopyDirectory(dir, Path.Combine(destDir, Path.GetFileName(dir)));
        }

        public static void CreateDirectoryForFileIfNot(string fileName)
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
        }

        public static void DeleteFile(string fileName)
        {
            if (File.Exists(fileName))
                File.Delete(fileName);
        }

        /// <summary>
        /// 目标已存在时覆盖
        /// </summary>
        public static void MoveFile(string sourceFileName, string destFileName)
        {
            CreateDirectoryForFileIfNot(destFileName);
            DeleteFile(destFileName);
            File.Move(sourceFileName, destFileName);
        }
    }
}
