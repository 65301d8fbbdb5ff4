/*
 * Makes a string usable as a file name by replacing every character the current platform forbids
 * in file names with an underscore.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;

namespace BrabeVex
{
    class PathUtilities
    {
        public static string ReplaceInvalidCharsForFileName(string str)
        {
            // Escaping keeps characters such as backslash from being read as regex syntax inside
            // the character class built below.
            string unsafePattern = Regex.Escape(new string(System.IO.Path.GetInvalidFileNameChars()));
            string pattern = string.Format("[{0}]", unsafePattern);
            return Regex.Replace(str, pattern, "_");
        }
    }
}
