/*
 * Looks up the byte size of a data type code in a fixed table built once per instance and never
 * changed after construction. The codes are the integers ModuleSetReader stores in DataType.
 */
using System.Collections.Generic;

namespace Belrilor.AesEdsCreator.Generator
{
    public class DataTypeSizes : IDataTypeSizes
    {
        #region MyVars
        /// <summary>
        /// SortedList keeps the codes ordered and finds them by binary search.
        /// </summary>
        private readonly SortedList<int, byte> types;
        #endregion

        #region Constructor
        public DataTypeSizes()
        {
            this.types = new SortedList<int, byte>
                             {
                                 {1, 1},
                                 {2, 1},
                                 {4, 4},
                                 {6, 2},
                                 {8, 4},
                                 {10, 2},
                                 {16, 1},
                                 {17, 2},
                                 {18, 4},
                                 {128, 1}
                                 ,
                                 {130, 2},
                                 {131, 4}
                                 ,
                                 {134, 1},
                                 {136, 4},
                                 {137, 8},
                                 {138, 1},
                                 {139, 2},
                                 {140, 4},
                                 {141, 8}
                             };
        }
        #endregion
    
        #region IDataTypeSizes Members
        /// <summary>
        /// Returns 0 for any code not in the table. Example: GetSize(6) gives 2 and GetSize(3)
        /// gives 0.
        /// </summary>
        public byte GetSize(int dataType)
        {
            byte size;
            return (this.types.TryGetValue(dataType, out size) ? size : (byte)0);
        }
        #endregion
    }
}
