/*
 * Joins a module to one array it uses, with a per-link sub count. The array instance is shared
 * between links, so only NoOfSubs differs per module, and ModuleSetReader raises counts below 1 to
 * 1.
 */
namespace Belrilor.AesEdsCreator.Data
{
    public class ModuleArrayLink<T> : IModuleArrayLink<T>
        where T : IModuleArray
    {
        #region MyVars
        private int noOfSubs;
        private T arr;
        #endregion

        #region Properties
        public int NoOfSubs
        {
            get
            {
                return this.noOfSubs;
            }
            set
            {
                this.noOfSubs = value;
            }
        }

        public T ModuleArray
        {
            get
            {
                return this.arr;
            }
            set
            {
                this.arr = value;
            }
        } 
        #endregion
    }
}
