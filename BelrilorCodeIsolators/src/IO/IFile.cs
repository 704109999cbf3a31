using System.IO;

namespace Belrilor.CodeIsolators.IO
{
    /// <summary>
    /// Thin seam over System.IO.File.
    /// </summary>
    public interface IFile
    {
        Stream OpenRead(string path);
    }
}
