/*
 * Defines the codes that describe object entries (data type, access right and kind), plus a
 * progress callback signature and a set of four operation names. Explicit underlying types and
 * values give each member a fixed numeric code.
 */
using System;

namespace EDSLibWrapper
{
    public enum DataType : ushort
    {
        UNKNOWN         = 0x0000,
        /* Basic Data Types */
        BOOLEAN         = 0x0001,
        INTEGER8        = 0x0002,
        INTEGER16       = 0x0003,
        INTEGER32       = 0x0004,
        UNSIGNED8       = 0x0005,
        UNSIGNED16      = 0x0006,
        UNSIGNED32      = 0x0007,
        REAL32          = 0x0008,
        VISIBLE_STING   = 0x0009,
        OCTET_STRING    = 0x000A,
        UNICODE_STRING  = 0x000B,
        TIME_OF_DAY     = 0x000C,
        TIME_DIFFERENCE = 0x000D,
        /* 0x000E is reserved */
        DOMAIN          = 0x000F,

        INTEGER24       = 0x0010,
        REAL64          = 0x0011,
        INTEGER40       = 0x0012,
        INTEGER48       = 0x0013,
        INTEGER56       = 0x0014,
        INTEGER64       = 0x0015,
        UNSIGNED24      = 0x0016,
        /* 0x0017 is reserved */
        UNSIGNED40      = 0x0018,
        UNSIGNED48      = 0x0019,
        UNSIGNED56      = 0x001A,
        UNSIGNED64      = 0x001B,

        /* Complex data types */
        PDO_COMMUNICATION_PARAMETER = 0x0020,
        PDO_MAPPING                 = 0x0021,
        SDO_PARAMETER               = 0x0022,
        IDENTITY                    = 0x0023
    }

    public enum ObjectAccess : byte
    {
        /// <summary>
        /// UNKNOWN is 0xFF, outside the 0x00–0x05 range of the defined rights, so it cannot collide
        /// with any of them.
        /// </summary>
        UNKNOWN = 0xFF,
        CONST   = 0x00,
        RO      = 0x01,
        WO      = 0x02,
        RW      = 0x03,
        RWR     = 0x04,
        RWW     = 0x05
    }

    public enum ObjectKind : byte
    {
        UNKNOWN = 0x00,
        /// <summary>
        /// Without explicit values these follow UNKNOWN in order: MANDATORY is 1, OPTIONAL is 2 and
        /// MANUFACTURER is 3.
        /// </summary>
        MANDATORY,
        OPTIONAL,
        MANUFACTURER
    }

    /// <summary>
    /// Receives a progress count as a uint along with an opaque pointer-sized value named for user
    /// data.
    /// </summary>
    public delegate void PEDSPROGRESSCB(uint ulCurrent, IntPtr pvUserData);

    public enum IEnumSTATSTG
    {
        /// <summary>
        /// With no explicit values, these members are 0 to 3 in declaration order, and the
        /// underlying type is int.
        /// </summary>
        Next,
        Skip,
        Reset,
        Clone
    }
}
