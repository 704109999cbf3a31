/*
 * An array spanning main indices FirstMainIndex to LastMainIndex. Both ends are mandatory in the
 * XML, and ModuleSetReader keeps the array only when each end lies in 0 to 23.
 */
namespace Belrilor.AesEdsCreator.Data
{
    public class SingleModuleArray : ModuleArray, ISingleModuleArray
    {
        #region MyVars
        private int firstMainIndex;
        private int lastMainIndex;
        #endregion

        #region Properties
        public int FirstMainIndex
        {
            get
            {
                return this.firstMainIndex;
            }
            set
            {
                this.firstMainIndex = value;
            }
        }

        public int LastMainIndex
        {
            get
            {
                return this.lastMainIndex;
            }
            set
            {
                this.lastMainIndex = value;
            }
        }
        #endregion
    }
}
