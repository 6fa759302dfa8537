/*
 * Describes files and directories with nullable-property objects whose static Create methods
 * resolve a path to its absolute form, read it from the file system and return null when nothing
 * of that kind exists there; a listing result groups such entries with the listed path and an
 * error message.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Blog.Shared
{
    public static class FileManagerModel
    {
        public class FileInfo
        {        
            public string Path { get; set; }
            public string Name { get; set; }
            public DateTime? CreationTime { get; set; }
            public DateTime? LastWriteTime { get; set; }
            public long? Size { get; set; }
            public bool? IsReadOnly { get; set; }
            public string Extension { get; set; }

            public static FileInfo Create(string filename)
            {
                // GetFullPath resolves relative names against the current directory and throws on
                // null or empty input.
                filename = System.IO.Path.GetFullPath(filename);
                // File.Exists is false for a directory, so passing a directory path yields null
                // rather than an entry.
                if (!File.Exists(filename))
                    return null;
                var info = new System.IO.FileInfo(filename);
                // Times are taken in UTC, so callers must convert them for local display.
                return new FileInfo
                {
                    Path = filename,
                    Name = info.Name,
                    CreationTime = info.CreationTimeUtc,
                    LastWriteTime = info.LastWriteTimeUtc,
                    Size = info.Length,
                    IsReadOnly = info.IsReadOnly,
                    Extension = info.Extension
                };
            }
        }
        public class DirectoryInfo
        {
            public string Path { get; set; }
            public string Name { get; set; }
            public DateTime? CreationTime { get; set; }
            public DateTime? LastWriteTime { get; set; }
            public static DirectoryInfo Create(string path)
            {
                // Same resolution as for files; a path naming a file rather than a directory gives
                // null.
                path = System.IO.Path.GetFullPath(path);
                if (!Directory.Exists(path))
                    return null;
                var info = new System.IO.DirectoryInfo(path);
                return new DirectoryInfo
                {
                    CreationTime = info.CreationTimeUtc,
                    LastWriteTime = info.LastWriteTimeUtc,
                    Name = info.Name,
                    Path = path
                };
            }
        }

        public class DirectoryListResult
        {
            public string ErrorMessage { get; set; }
            public string Path { get; set; }
            public IEnumerable<FileInfo> Files { get; set; }
            public IEnumerable<DirectoryInfo> Directories { get; set; }
        }
    }
}
