using System;

namespace Belrilor.CodeIsolators.Contract
{
    /// <summary>
    /// Thin seam over the clock.
    /// </summary>
    public interface IDateTimeProvider
    {
        DateTime Now { get; }

        DateTime UtcNow { get; }
    }
}
