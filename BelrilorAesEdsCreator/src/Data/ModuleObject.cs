/*
 * An object entry with the range of main indices it covers. ModuleSetReader sets both ends for
 * each object link from its mapping direction, and drops modules whose objects fall outside 0 to
 * 23.
 */
namespace Belrilor.AesEdsCreator.Data
{
    public class ModuleObject : ModuleObjectBase, IModuleObject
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
