/*
 * Returns the FileVersion string from the version resource of the file at path.
 */
using System.Diagnostics;

namespace CutControl
{
    public class AssemblyManager
    {
        public static string GetAssemBlyInfo(string path)
        {
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(path);
            return info.FileVersion;
        }
    }
}
