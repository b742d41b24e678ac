// Stand-in for the Windows Shell's Shell32 COM objects, which this machine does not have: only the
// members FileTagReader calls. The detail columns are read from the file's own tags through
// TagLibSharp, numbered as Windows Explorer numbers them.
using System;
using System.Collections.Generic;
using System.IO;

namespace Shell32
{
    public class Shell
    {
        /// <summary>
        /// A folder that doesn't exist gives null.
        /// </summary>
        public Folder NameSpace(object vDir)
        {
            var dir = (string)vDir;
            return Directory.Exists(dir) ? new Folder(dir) : null;
        }
    }

    public class Folder
    {
        static readonly Dictionary<int, (string Heading, Func<TagLib.Tag, string> Read)> Columns = new Dictionary<int, (string, Func<TagLib.Tag, string>)>
        {
            [13] = ("Contributing artists", tag => string.Join("; ", tag.Performers)),
            [14] = ("Album", tag => tag.Album),
            [21] = ("Title", tag => tag.Title),
        };

        readonly string _path;

        internal Folder(string path)
        {
            _path = path;
        }

        /// <summary>
        /// A file that isn't there gives null.
        /// </summary>
        public FolderItem ParseName(string bName)
        {
            var file = System.IO.Path.Combine(_path, bName);
            return File.Exists(file) ? new FolderItem(file) : null;
        }

        /// <summary>
        /// A null item gives the column's heading; a column that isn't read gives "".
        /// </summary>
        public string GetDetailsOf(object vItem, int iColumn)
        {
            if (!Columns.TryGetValue(iColumn, out var column))
                return "";
            if (vItem == null)
                return column.Heading;
            using (var file = TagLib.File.Create(((FolderItem)vItem).Path))
            {
                return column.Read(file.Tag) ?? "";
            }
        }
    }

    public class FolderItem
    {
        public string Path { get; }

        internal FolderItem(string path)
        {
            Path = path;
        }
    }
}
