/*
 * Result of ModuleSetReader.Read: the parsed modules split by ID, 0 into ElectricModules and 1
 * into PneumaticModules. Unlike Module, it creates no lists itself, so both stay null until
 * assigned.
 */
using System.Collections.Generic;

namespace Belrilor.AesEdsCreator.Data
{
    public class ModuleSet : IModuleSet
    {
		#region MyVars
        private IList<IModule> pneumaticModules;
        private IList<IModule> electricModules;
		#endregion

		#region Properties
        public IList<IModule> PneumaticModules
        {
            get
            {
                return this.pneumaticModules;
            }
            set
            {
                this.pneumaticModules = value;
            }
        }

        public IList<IModule> ElectricModules
        {
            get
            {
                return this.electricModules;
            }
            set
            {
                this.electricModules = value;
            }
        }
		#endregion
	}
}
