/*
 * Implements IPath by forwarding every separator property and method straight to the static
 * System.IO.Path, so code written against IPath gets the platform's own path rules. The class
 * holds no fields, and every result comes from the runtime at call time.
 */
using System.Runtime.CompilerServices;
using Belrilor.CodeIsolators.Contract;

namespace Belrilor.CodeIsolators.IO
{
    /// <summary>
    /// Every call below is written as global::System.IO.Path, because inside Belrilor.CodeIsolators
    /// a bare System resolves to the sibling Belrilor.CodeIsolators.System namespace, and the build
    /// breaks without the prefix.
    /// </summary>
    public class DefaultPath : IPath
    {
        /// <summary>
        /// Backslash on Windows, with slash as the alternate; on Unix-like systems both separators
        /// are slash.
        /// </summary>
        public char AltDirectorySeparatorChar
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)] get => global::System.IO.Path.AltDirectorySeparatorChar;
        }
        
        public char DirectorySeparatorChar
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)] get => global::System.IO.Path.DirectorySeparatorChar;
        }
        
        /// <summary>
        /// Separates entries in list variables such as PATH: semicolon on Windows, colon on
        /// Unix-like systems.
        /// </summary>
        public char PathSeparator
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)] get => global::System.IO.Path.PathSeparator;
        }
        
        public char VolumeSeparatorChar
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)] get => global::System.IO.Path.VolumeSeparatorChar;
        }
        
        /// <summary>
        /// A null extension strips the existing one; otherwise the last extension is replaced, e.g.
        /// ("a/b.txt", ".md") gives "a/b.md".
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string ChangeExtension(string path, string extension) => global::System.IO.Path.ChangeExtension(path, extension);
        
        /// <summary>
        /// If path2 is rooted, path1 is dropped, e.g. ("/tmp", "/etc") gives "/etc".
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string Combine(string path1, string path2)
        {
            return global::System.IO.Path.Combine(path1, path2);
        }

        /// <summary>
        /// Yields null for a root such as "/", since a root has no parent directory.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetDirectoryName(string path)
        {
            return global::System.IO.Path.GetDirectoryName(path);
        }

        /// <summary>
        /// The result keeps the leading period, e.g. "b.tar.gz" gives ".gz".
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetExtension(string path)
        {
            return global::System.IO.Path.GetExtension(path);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetFileName(string path)
        {
            return global::System.IO.Path.GetFileName(path);
        }

        /// <summary>
        /// Only the last extension is removed, e.g. "b.tar.gz" gives "b.tar".
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetFileNameWithoutExtension(string path)
        {
            return global::System.IO.Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// Relative input is resolved against the process's current directory, so the same input
        /// can give different results if that directory changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetFullPath(string path)
        {
            return global::System.IO.Path.GetFullPath(path);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public char[] GetInvalidFileNameChars()
        {
            return global::System.IO.Path.GetInvalidFileNameChars();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public char[] GetInvalidPathChars()
        {
            return global::System.IO.Path.GetInvalidPathChars();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetPathRoot(string path)
        {
            return global::System.IO.Path.GetPathRoot(path);
        }

        /// <summary>
        /// Only builds a random name; unlike GetTempFileName, nothing is written to disk.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetRandomFileName()
        {
            return global::System.IO.Path.GetRandomFileName();
        }

        /// <summary>
        /// Creates a zero-byte file in the temp directory and returns its full path; deleting it is
        /// up to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetTempFileName()
        {
            return global::System.IO.Path.GetTempFileName();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetTempPath()
        {
            return global::System.IO.Path.GetTempPath();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool HasExtension(string path)
        {
            return global::System.IO.Path.HasExtension(path);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsPathRooted(string path)
        {
            return global::System.IO.Path.IsPathRooted(path);
        }
    }
}
