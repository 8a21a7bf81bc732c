/*
 * Opens, creates or deletes files by name under Application.persistentDataPath, handing each open
 * stream to a callback and disposing it when the callback returns.
 */
using System.IO;
using UnityEngine;

public delegate void FileAction(Stream stream);

public static class FileManager
{
    public static void LoadFile(string fileName, FileAction loadAction)
    {
        // FileMode.Open throws if the file does not exist.
        using (Stream stream = File.Open(Application.persistentDataPath + @"/" + fileName, FileMode.Open))
        {
            loadAction(stream);
        }
    }

    public static void SaveFile(string fileName, FileAction saveAction)
    {
        // File.Create overwrites an existing file.
        using (Stream stream = File.Create(Application.persistentDataPath + @"/" + fileName))
        {
            saveAction(stream);
        }
    }

    public static void DeleteFile(string fileName)
    {
        File.Delete(Application.persistentDataPath + @"/" + fileName);
    }
}
