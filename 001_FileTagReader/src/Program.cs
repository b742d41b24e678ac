/*
 * Prints three Shell detail columns of the file given as the first argument, one per line, or the
 * caught exception's message after "err:".
 */
using System;
using Shell32;
using System.IO;

namespace FileTagReader {
    class Program {
        /// <summary>
        /// Shell32 COM objects need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            try {
                // A missing argument throws here and lands in the catch.
                string path = Path.GetFullPath(args[0]);
                Shell32.Folder SH_FOLDER = new Shell32.Shell().NameSpace(Path.GetDirectoryName(path));
                Shell32.FolderItem SH_ITEM = SH_FOLDER.ParseName(Path.GetFileName(path));

                string fileAuthor = SH_FOLDER.GetDetailsOf(SH_ITEM, 13);
                string album = SH_FOLDER.GetDetailsOf(SH_ITEM, 14);

                // Column 21, the title, prints first, ahead of author and album.
                Console.WriteLine(SH_FOLDER.GetDetailsOf(SH_ITEM, 21));
                Console.WriteLine(fileAuthor);
                Console.WriteLine(album);
            } catch (Exception e) {
                Console.WriteLine("err:" + e.Message);
            }
        }
    }
}
