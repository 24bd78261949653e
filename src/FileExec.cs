/*
 * Copies a directory tree into a target folder, keeping only files that match semicolon-separated
 * patterns, and deletes files or whole directories. CopyDirectory builds the mirrored folder,
 * empties its files, copies the matching files through GetFiles and CopyFiles, then recurses into
 * each source subfolder. Delete failures are written to the console instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace FlashShow
{
    public static class FileExec
    {
        /// <summary>
        /// Creates the folder if it is missing, so an absent source yields an empty result rather
        /// than an exception.
        /// </summary>
        static string[] GetFiles(string curDirectory, string Pattern)
        {
            CheckDirectory(curDirectory);
            if (Pattern == "*.*")
                return Directory.GetFiles(curDirectory);
            // For "*.jpg;*.png" this runs two searches and joins the results, so a file matching
            // both patterns is listed twice.
            string[] strPattern = Pattern.Split(';');
            List<string> listFiles = new List<string>();
            foreach (string strPat in strPattern)
            {
                listFiles.AddRange(Directory.GetFiles(curDirectory, strPat));
            }
            return listFiles.ToArray();
        }

        public static void CheckDirectory(string path)
        {
            if(!Directory.Exists(path))
                Directory.CreateDirectory(path);//create folder if not exist
        }

        public static void CopyDirectory(string OldDirectoryStr, string NewDirectoryStr, string Pattern)
        {
            // Any target path whose text contains the source path is refused with a message, and
            // nothing is copied.
            if (NewDirectoryStr.IndexOf(OldDirectoryStr) != -1)
            {
                MessageBox.Show("The target folder cannot be in source folder!");
                return;
            }
            DirectoryInfo oldDir = new DirectoryInfo(OldDirectoryStr);
            // Copying C:\pics into D:\backup writes into D:\backup\pics.
            string subDir = Path.Combine(NewDirectoryStr, oldDir.Name);
            CheckDirectory(subDir);
            //delete all files for replace
            DeleteFiles(Directory.GetFiles(subDir));
            CopyFiles(subDir, GetFiles(OldDirectoryStr, Pattern));
            //recursive
            string[] dirArray = Directory.GetDirectories(OldDirectoryStr);
            foreach (string dr in dirArray)
            {
                // The new subfolder becomes the target, so nesting under the target matches the
                // source.
                CopyDirectory(dr, subDir, Pattern);
            }
        }

        public static void CopyFiles(string NewDirectoryStr, string[] Files)
        {
            CheckDirectory(NewDirectoryStr);
            foreach (string file in Files)
            {
                if (File.Exists(file))
                {
                    // Replaces all attributes of the source file, which clears read-only, before
                    // overwriting the copy.
                    File.SetAttributes(file, FileAttributes.Archive);
                    File.Copy(file, Path.Combine(NewDirectoryStr, Path.GetFileName(file)), true);
                }
            }
        }

        public static void DeleteFiles(string[] Files)
        {
            foreach (string file in Files)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        public static void DeleteDirectory(string path)
        {
            try
            {
                Directory.Delete(path, true);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}
