/*
 * Replaces each character that Path reports as invalid with a substitute string, an underscore by
 * default, using a regex character class built from the escaped invalid characters.
 * GetValidFilePath splits the input after the last slash or backslash. It cleans the directory
 * part with the path set and the name with both sets, then joins the two parts. GetValidPath and
 * GetValidFileName each apply one set to the whole input.
 */
using System.IO;
using System.Text.RegularExpressions;

namespace WpfUtils.Helpers
{
    public static class FileHelper
    {
        public static string GetValidFilePath(string file_path, string changeable_symbol = "_")
        {
            var file_chars = new string(Path.GetInvalidFileNameChars());
            var path_chars = new string(Path.GetInvalidPathChars());

            var complite_chars = file_chars + path_chars;

            var regex = new Regex("[" + Regex.Escape(complite_chars) + "]");

            // Каталоги проверяются как путь, имя файла - как имя
            var name_index = file_path.LastIndexOfAny(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }) + 1;
            // name_index is one past the last separator, or 0 when there is none, so the directory
            // part keeps its trailing separator. On Windows, C:\data\a?b.txt gives C:\data\ plus
            // a_b.txt.
            return GetValidPath(file_path.Substring(0, name_index), changeable_symbol) + regex.Replace(file_path.Substring(name_index), changeable_symbol);
        }

        public static string GetValidPath(string file_path, string changeable_symbol = "_")
        {
            var path_chars = new string(Path.GetInvalidPathChars());

            var regex = new Regex("[" + Regex.Escape(path_chars) + "]");
            return regex.Replace(file_path, changeable_symbol);
        }

        public static string GetValidFileName(string file_path, string changeable_symbol = "_")
        {
            var file_chars = new string(Path.GetInvalidFileNameChars());

            var regex = new Regex("[" + Regex.Escape(file_chars) + "]");
            return regex.Replace(file_path, changeable_symbol);
        }
    } 
}
