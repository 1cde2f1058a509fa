/*
 * Extracts zip entries with SharpZipLib's ZipInputStream into a destination directory, lowercasing
 * entry directories and file names. The three UnZip overloads share one streaming loop. One writes
 * every entry, one writes only entries listed in fileLists, and one removes the zip's bundle-name
 * folder from target paths, skips ".meta" entries and invokes a callback at the end. Each entry's
 * path is checked with IsInsideDirectory before anything is created for it. An exception while
 * writing a file returns false at once, leaving earlier files in place; exceptions raised
 * elsewhere, such as opening the archive, reach the caller.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

public class ZipHelper_UnZip
{
    /// <summary>
    /// 解压功能(解压压缩文件到指定目录)
    /// </summary>
    /// <param name="zipedFile">压缩文件路径</param>
    /// <param name="strDirectory">解压文件存储的路径</param>
    /// <param name="fileLists">解压文件的名字列表</param>
    /// <param name="password">解压文件的密码</param>
    /// <param name="overWrite">是否覆盖已有文件</param>
    public static  bool UnZip(string zipedFile, string strDirectory, HashSet<string> fileLists, string password, bool overWrite)
    {

        // Normalizes the destination: empty means the current directory, a trailing separator is
        // ensured and backslashes become slashes, e.g. "C:\out" becomes "C:/out/".
        if (strDirectory == "")
            strDirectory = Directory.GetCurrentDirectory();
        if (!strDirectory.EndsWith("\\"))
            strDirectory = strDirectory + "\\";
        strDirectory = strDirectory.Replace("\\", "/");

        using (ZipInputStream zipfiles = new ZipInputStream(File.OpenRead(zipedFile)))
        {
            zipfiles.Password = password;
            ZipEntry theEntry;
            while ((theEntry = zipfiles.GetNextEntry()) != null)
            {
                string directoryName = "";
                string pathToZip = "";
                pathToZip = theEntry.Name;
                // For entry "Tex/a.png", directoryName becomes "tex/"; for a root entry "a.png",
                // GetDirectoryName returns an empty string, giving "/", which the next check
                // clears so the file lands directly in the destination.
                if (pathToZip != "")
                    directoryName = Path.GetDirectoryName(pathToZip) + "\\";
                directoryName = directoryName.Replace("\\", "/").ToLower();
                if (directoryName =="/")
                {
                    directoryName = "";
                }
                string fileName = Path.GetFileName(pathToZip);
                // Entries whose resolved path falls outside the destination, such as "../x.txt",
                // are skipped entirely.
                if (!IsInsideDirectory(strDirectory, strDirectory + directoryName + fileName.ToLower()))
                    continue;
                // This also runs for directory entries; those have an empty fileName, so only the
                // folder is created.
                Directory.CreateDirectory(strDirectory + directoryName);
                if (fileName != "")
                {
                    // Only entries whose key directoryName + fileName is in fileLists are written.
                    // The directory part is lowercased but the file name keeps its case, so entry
                    // "Tex/A.png" needs the key "tex/A.png".
                    try
                    {   
                        //实际文件的路径，没有bundle的目录
                        string realPath = strDirectory + directoryName + fileName.ToLower();

                        //如果只是下载了该包里面的一部分文件（带有包名的文件夹目录）
                        if (fileLists.Contains(directoryName + fileName))
                        {

                            // A file is written when it does not exist yet, or when it exists and
                            // overWrite is true; otherwise the entry's data is left unread.
                            if ((File.Exists(realPath) && overWrite != false) || (!File.Exists(realPath)))
                            {
                                if (File.Exists(realPath))
                                {
                                    File.Delete(realPath);
                                }

                                using (FileStream streamWriter = File.Create(realPath))
                                {
                                    int size = 2048;
                                    byte[] data = new byte[2048];
                                    while (true)
                                    {
                                        // ZipInputStream.Read returns the current entry's
                                        // decompressed bytes and 0 at the end of that entry, which
                                        // ends this copy loop.
                                        size = zipfiles.Read(data, 0, data.Length);
                                        if (size > 0)
                                        {
                                            streamWriter.Write(data, 0, size);
                                        }
                                        else
                                        {
                                            break;
                                        }

                                    }
                                    streamWriter.Close();
                                }
                            }//end if file exist
                        }
                    }
                    catch (Exception)
                    {
                        // The using block still disposes the archive stream on this early return.
                        return false;
                    }
                }
            }
            zipfiles.Close();
        }
        return true;
    }
    
    /// <summary>
    /// 解压功能(解压压缩文件到指定目录)
    /// </summary>
    /// <param name="zipedFile">压缩文件路径</param>
    /// <param name="strDirectory">解压文件存储的路径</param>  
    /// <param name="password">解压文件的密码</param>
    /// <param name="overWrite">是否覆盖已有文件</param>
    public static  bool UnZip(string zipedFile, string strDirectory, string password, bool overWrite)
    {

        if (strDirectory == "")
            strDirectory = Directory.GetCurrentDirectory();
        if (!strDirectory.EndsWith("\\"))
            strDirectory = strDirectory + "\\";
        strDirectory = strDirectory.Replace("\\", "/");

        using (ZipInputStream zipfiles = new ZipInputStream(File.OpenRead(zipedFile)))
        {
            zipfiles.Password = password;
            ZipEntry theEntry;
            while ((theEntry = zipfiles.GetNextEntry()) != null)
            {
                string directoryName = "";
                string pathToZip = "";
                pathToZip = theEntry.Name;
                if (pathToZip != "")
                    directoryName = Path.GetDirectoryName(pathToZip) + "\\";
                // Unlike the other two overloads, a root entry keeps directoryName "/" here, so
                // its path gains a doubled slash such as "C:/out//a.txt", which GetFullPath in
                // IsInsideDirectory collapses.
                directoryName = directoryName.Replace("\\", "/").ToLower();
                string fileName = Path.GetFileName(pathToZip);
                if (!IsInsideDirectory(strDirectory, strDirectory + directoryName + fileName.ToLower()))
                    continue;
                Directory.CreateDirectory(strDirectory + directoryName);

                if (fileName != "")
                {
                    try
                    {   //实际文件的路径，没有bundle的目录
                        string realPath = strDirectory + directoryName + fileName.ToLower();

                        if ((File.Exists(realPath) && overWrite != false) || (!File.Exists(realPath)))
                        {
                            if (File.Exists(realPath))
                            {
                                File.Delete(realPath);
                            }

                            using (FileStream streamWriter = File.Create(realPath))
                            {
                                int size = 2048;
                                byte[] data = new byte[2048];
                                while (true)
                                {
                                    size = zipfiles.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }

                                }
                                streamWriter.Close();
                            }
                        }//end if file exist
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
            zipfiles.Close();
        }
        return true;
    }
    
    /// <summary>
    /// 解压功能(解压压缩文件到指定目录)
    /// </summary>
    /// <param name="zipedFile">压缩文件路径</param>
    /// <param name="strDirectory">解压文件存储的路径</param>
    /// <param name="fileLists">解压文件的名字列表</param>
    /// <param name="password">解压文件的密码</param>
    /// <param name="overWrite">是否覆盖已有文件</param>
    public static bool UnZip(string zipedFile, string strDirectory, HashSet<string> fileLists, string password, bool overWrite,Action<HashSet<string>> callback)
    {
        Debug.Log("zipedFile:" + zipedFile + "&strDirectory:" + strDirectory);
        if (strDirectory == "")
            strDirectory = Directory.GetCurrentDirectory();
        if (!strDirectory.EndsWith("\\"))
            strDirectory = strDirectory + "\\";
        strDirectory = strDirectory.Replace("\\", "/");
        // The bundle name is the second "&"-separated field of the zip's base name, or the whole
        // base name: "12&ui.zip" and "ui.zip" both give "ui".
        string fileNameNoExtension = Path.GetFileNameWithoutExtension(zipedFile);
        string bundleName = "";
        if (fileNameNoExtension.IndexOf("&") != -1)
        {
            string[] strArr = fileNameNoExtension.Split('&');
            bundleName = strArr[1];
        }
        else
        {
            bundleName = fileNameNoExtension;
        }

        using (ZipInputStream zipfiles = new ZipInputStream(File.OpenRead(zipedFile)))
        {
            zipfiles.Password = password;
            ZipEntry theEntry;
            while ((theEntry = zipfiles.GetNextEntry()) != null)
            {
                string directoryName = "";
                string pathToZip = "";
                pathToZip = theEntry.Name;
                if (pathToZip != "")
                    directoryName = Path.GetDirectoryName(pathToZip) + "\\";
                directoryName = directoryName.Replace("\\", "/").ToLower();
                if (directoryName == "/")
                {
                    directoryName = "";
                }
                string fileName = Path.GetFileName(pathToZip);
                if (fileName.EndsWith(".meta"))
                    continue;
                // Every "/<bundleName>/" segment is removed from paths. Example: destination
                // "C:/p/ui/" becomes base "C:/p/", and entry "ui/tex/a.png" gives targetPath
                // "C:/p/ui/tex/" but realPath "C:/p/tex/a.png". directoryName is lowercased but
                // bundleName is not, so removal matches only a lowercase bundle name.
                string baseDirectory = strDirectory.Replace("/" + bundleName + "/", "/");
                string targetPath = baseDirectory + directoryName;
                // Both the raw target folder and the final file path must resolve inside the base
                // directory.
                if (!IsInsideDirectory(baseDirectory, targetPath) ||
                    !IsInsideDirectory(baseDirectory, (targetPath + fileName.ToLower()).Replace("/" + bundleName + "/", "/")))
                    continue;
                // This creates the folder before the bundle segment is removed, e.g.
                // "C:/p/ui/tex/"; the folder actually written to is made below.
                if (!Directory.Exists(targetPath))
                {
                    Directory.CreateDirectory(targetPath);
                }
                if (fileName != "")
                {
                    try
                    {
                        //实际文件的路径，没有bundle的目录
                        string realPath = targetPath + fileName.ToLower();
                        realPath = realPath.Replace("/" + bundleName + "/", "/");
                        if ((File.Exists(realPath) && overWrite != false) || (!File.Exists(realPath)))
                        {
                            // Parent folder of the file path after the bundle segment is removed,
                            // created here because it can differ from targetPath.
                            var realPath1 = realPath.Substring(0, realPath.LastIndexOf('/'));
                            if (!Directory.Exists(realPath1))
                            {
                                Directory.CreateDirectory(realPath1);
                            }

                            if (File.Exists(realPath))
                            {
                                File.Delete(realPath);
                            }


                            using (FileStream streamWriter = File.Create(realPath))
                            {
                                int size = 2048;
                                byte[] data = new byte[2048];
                                while (true)
                                {
                                    size = zipfiles.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }

                                }
                                streamWriter.Close();
                            }

                        }//end if file exist
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
            zipfiles.Close();
        }
        // fileLists does not filter entries in this overload; it only reaches callback, which runs
        // after the last entry and is skipped when a write failure returns false.
        if (callback != null)
        {
            callback(fileLists);
        }
        return true;
    }

    /// <summary>
    /// Resolves both paths with Path.GetFullPath, which collapses ".." segments, and compares them
    /// with forward slashes. The base gets a trailing slash so a sibling such as "C:/out2/x" does
    /// not match base "C:/out", and the second clause accepts the base directory itself. The
    /// comparison is ordinal, so it is case-sensitive.
    /// </summary>
    private static bool IsInsideDirectory(string baseDirectory, string path)
    {
        string fullBase = Path.GetFullPath(baseDirectory).Replace("\\", "/");
        if (!fullBase.EndsWith("/"))
            fullBase = fullBase + "/";
        string fullPath = Path.GetFullPath(path).Replace("\\", "/");
        return fullPath.StartsWith(fullBase, StringComparison.Ordinal) || (fullPath + "/") == fullBase;
    }
}
