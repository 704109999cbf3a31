/*
 * Adds to the shared object fields the names of an array's sub entries, which ModuleSetReader
 * fills by splitting semicolon-separated text.
 */
using System.Collections.Generic;

namespace Belrilor.AesEdsCreator.Data
{
    public class ModuleArray : ModuleObjectBase, IModuleArray
    {
        #region MyVars
        private IList<string> subNames;
        #endregion

        #region Properties
        public IList<string> SubNames
        {
            get
            {
                return this.subNames;
            }
            set
            {
                this.subNames = value;
            }
        }
        #endregion
    }
}
