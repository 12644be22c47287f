/*
 * Static helpers for copying, moving and deleting files, which create any missing destination
 * directory first. CopyDirectory mirrors a source tree into a destination by recursing into each
 * subdirectory. It rewrites an existing target file only when the SHA-1 hashes from
 * ComputeFileHash differ. Files that exist only in the destination are left in place.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace FENSATRA.Updater.Utils
{
    public class IOUtils
    {
        public static void CopyDirectory(string sourceDirectory, string destDirectory)
        {
            // Create the destination directory
            if (!Directory.Exists(destDirectory))
            {
                Directory.CreateDirectory(destDirectory);
            }

            // Get the file contents of the directory to copy
            String[] files = Directory.GetFiles(sourceDirectory);
            foreach (string fileName in files)
            {
                String destFileName = Path.Combine(destDirectory, Path.GetFileName(fileName));
                if (File.Exists(destFileName))
                {
                    // Both files are read in full and hashed, and the hashes are compared as
                    // strings. Equal content gives 0, so unchanged files are not rewritten.
                    if (ComputeFileHash(fileName).CompareTo(ComputeFileHash(destFileName)) != 0)
                        File.Copy(fileName, destFileName, true);
                }
                else
                {
                    File.Copy(fileName, destFileName);
                }
            }

            // Copy the sub directories
            string[] directories = Directory.GetDirectories(sourceDirectory);
            foreach (string directoryName in directories)
            {
                // Path.GetFileName on a directory path returns its last segment, so source/a/b is
                // copied to dest/a/b.
                CopyDirectory(directoryName, Path.Combine(destDirectory, Path.GetFileName(directoryName)));
            }
        }

        public static void CopyFile(string sourceFileName, string destFileName, Boolean overwrite = true)
        {
            // Create the destination directory
            if (!Directory.Exists(Path.GetDirectoryName(destFileName)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(destFileName));
            }

            // If it doesn't exist, just copy it
            if (!overwrite)
            {
                // When overwrite is false, an existing target is kept and the method returns, so
                // File.Copy does not throw.
                if (File.Exists(destFileName))
                {
                    return;
                }                
            }
            File.Copy(sourceFileName, destFileName, overwrite);
        }

        public static void MoveFile(string sourceFileName, string destFileName)
        {
            // Create the destination directory
            if (!Directory.Exists(Path.GetDirectoryName(destFileName)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(destFileName));
            }

            // If it already exists, delete it
            if (File.Exists(destFileName))
            {
                // File.Move(string, string) throws if the destination exists, so the old file is
                // deleted first.
                File.Delete(destFileName);
            }

            File.Move(sourceFileName, destFileName);

        }

        public static void DeleteFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        private static string ComputeFileHash(string filePath)
        {
            // FileShare.Read lets other readers open the file while it is being hashed.
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 4096))
            {
                var sha1 = new SHA1CryptoServiceProvider();
                var hash = sha1.ComputeHash(stream);
                // BitConverter gives uppercase hex pairs joined by hyphens, such as "0A-1F".
                return BitConverter.ToString(hash);
            }
        }


    }
}
