/*
 * An array placed at one main index. ModuleSetReader drops those outside 0 to 23 and renumbers the
 * ones the first electric or pneumatic module links.
 */
namespace Belrilor.AesEdsCreator.Data
{
    public class MultiModuleArray : ModuleArray, IMultiModuleArray
    {
        #region MyVars
        private int mainIndex;
        #endregion

        #region Properties
        public int MainIndex
        {
            get
            {
                return this.mainIndex;
            }
            set
            {
                this.mainIndex = value;
            }
        }
        #endregion
    }
}
