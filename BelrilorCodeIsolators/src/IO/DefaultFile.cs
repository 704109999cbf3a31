using System.IO;
using System.Runtime.CompilerServices;

namespace Belrilor.CodeIsolators.IO
{
    /// <summary>
    /// Every call below is written as global::System.IO.File, for the same reason as in DefaultPath.
    /// </summary>
    public class DefaultFile : IFile
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Stream OpenRead(string path)
        {
            return global::System.IO.File.OpenRead(path);
        }
    }
}
