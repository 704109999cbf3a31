/*
 * Implements IDateTimeProvider by reading the system clock afresh on each access of Now (local) or
 * UtcNow.
 */
using System;
using System.Runtime.CompilerServices;
using Belrilor.CodeIsolators.Contract;

namespace Belrilor.CodeIsolators.System
{
    public class DateTimeProvider : IDateTimeProvider
    {
        public DateTime Now => DateTime.Now;
        public DateTime UtcNow => DateTime.UtcNow;
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public DateTimeProvider()
        { }
    }
}
