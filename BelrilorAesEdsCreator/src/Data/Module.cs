/*
 * Data holder for one module from the module definition. It carries an ID that ModuleSetReader
 * uses to put the module in the electric (0) or pneumatic (1) list, display and import names, a
 * flag value, and three link lists to single arrays, multi arrays and objects. The constructor
 * creates the lists empty because ParseModules adds to them through the getters right after
 * creating the module. The setters replace a list without any check.
 */
using System.Collections.Generic;

namespace Belrilor.AesEdsCreator.Data
{
    public class Module : IModule
    {
        #region MyVars
        private string displayName;
        private string importName;
        private int id;
        /// <summary>
        /// Holds 1 or 0 as computed by ModuleSetReader from a bit mask over the XML value, not the
        /// raw value.
        /// </summary>
        private int additionalInfoFlags;
        /// <summary>
        /// Each link pairs an array instance shared with other modules with this module's own sub
        /// count.
        /// </summary>
        private IList<IModuleArrayLink<ISingleModuleArray>> singleModuleArrays;
        private IList<IModuleArrayLink<IMultiModuleArray>> multiModuleArrays;
        /// <summary>
        /// Objects here are the shared instances from ModuleSetReader's dictionary, with index
        /// ranges written per link.
        /// </summary>
        private IList<IModuleObject> moduleObjects;
        #endregion

        #region Constructor
        public Module()
        {
            this.singleModuleArrays = new List<IModuleArrayLink<ISingleModuleArray>>();
            this.multiModuleArrays = new List<IModuleArrayLink<IMultiModuleArray>>();
            this.moduleObjects = new List<IModuleObject>();
        }
        #endregion

        #region Properties
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
            set
            {
                this.displayName = value;
            }
        }

        public string ImportName
        {
            get
            {
                return this.importName;
            }
            set
            {
                this.importName = value;
            }
        }

        /// <summary>
        /// ModuleSetReader.Read only keeps IDs 0 and 1; modules with other IDs are parsed but land
        /// in neither result list.
        /// </summary>
        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public int AdditionalInfoFlags
        {
            get
            {
                return this.additionalInfoFlags;
            }
            set
            {
                this.additionalInfoFlags = value;
            }
        }

        public IList<IModuleArrayLink<ISingleModuleArray>> SingleModuleArrays
        {
            get
            {
                return this.singleModuleArrays;
            }
            set
            {
                this.singleModuleArrays = value;
            }
        }

        public IList<IModuleArrayLink<IMultiModuleArray>> MultiModuleArrays
        {
            get
            {
                return this.multiModuleArrays;
            }
            set
            {
                this.multiModuleArrays = value;
            }
        }

        public IList<IModuleObject> ModuleObjects
        {
            get
            {
                return this.moduleObjects;
            }
            set
            {
                this.moduleObjects = value;
            }
        }
        #endregion
    }
}
