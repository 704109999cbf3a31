namespace Belrilor.CodeIsolators.IO
{
    /// <summary>
    /// Thin seam over System.IO.Path, so path handling can be faked in tests.
    /// </summary>
    public interface IPath
    {
        char AltDirectorySeparatorChar { get; }

        char DirectorySeparatorChar { get; }

        char PathSeparator { get; }

        char VolumeSeparatorChar { get; }

        string ChangeExtension(string path, string extension);

        string Combine(string path1, string path2);

        string GetDirectoryName(string path);

        string GetExtension(string path);

        string GetFileName(string path);

        string GetFileNameWithoutExtension(string path);

        string GetFullPath(string path);

        char[] GetInvalidFileNameChars();

        char[] GetInvalidPathChars();

        string GetPathRoot(string path);

        string GetRandomFileName();

        string GetTempFileName();

        string GetTempPath();

        bool HasExtension(string path);

        bool IsPathRooted(string path);
    }
}
