using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Belrilor.AesEdsCreator.Data;

using Belrilor.CodeIsolators.IO;

namespace Belrilor.AesEdsCreator.Generator
{
    public partial class EdsGenerator : IEdsGenerator
    {

        #region private fields

        private static readonly Regex VariantCapableRegexp = new Regex(@"^(ED[STTIP])(<.*>[/](it|ID)[)])?[0-9]+$");


        private readonly IEdsFile edsFile;
        private readonly IDataTypeSizes dataTypeSizes;
        private readonly IApplicationSettings applicationSettings;
        private readonly IFile file;
        private readonly IPath path;

        /// <summary>
        /// A map (refName to ArrayCount).
        /// </summary>
        /// <remarks>
        /// a collection of all modules/referenced modules to count them in the Eds-file in Object 1008
        /// </remarks>
        private readonly IDictionary<string, ArrayCount<IMultiModuleArray>> dictModulesInEds;

        /// <summary>
        /// A map (pdoNumber to PdoCount) used during writing RPdos.
        /// </summary>
        /// <remarks>
        /// Info about used Pdos
        /// </remarks>
        private readonly IDictionary<int, PdoCount> dictRPdo;

        /// <summary>
        /// A map (pdoNumber to PdoCount) used during writing TPdos.
        /// </summary>
        /// <remarks>
        /// Info about used Pdos
        /// </remarks>
        private readonly IDictionary<int, PdoCount> dictTPdo;

        #endregion

        #region constructor

        public EdsGenerator(IEdsFile edsFile, IDataTypeSizes dataTypeSizes, IApplicationSettings applicationSettings, IFile file, IPath path)
        {
            this.edsFile = edsFile;
            this.dataTypeSizes = dataTypeSizes;
            this.applicationSettings = applicationSettings;
            this.file = file;
            this.path = path;

            // The maps start empty for each generator. dictRPdo and dictTPdo are keyed by PDO
            // number, dictModulesInEds by reference name.
            this.dictModulesInEds = new Dictionary<string, ArrayCount<IMultiModuleArray>>();
            this.dictRPdo = new Dictionary<int, PdoCount>();
            this.dictTPdo = new Dictionary<int, PdoCount>();

        }

        #endregion

        /// <summary>
        /// PrepareGeneration runs outside the try, so its exceptions propagate unchanged. Any
        /// failure while writing objects is rethrown as ArgumentException with the same message,
        /// and the original is kept as InnerException.
        /// </summary>
        public void Generate(IList<IModule> electricModules, IList<IModule> pneumaticModules, string productName, string outputFilePath)
        {
            this.PrepareGeneration(electricModules, pneumaticModules);

            try
            {
                this.WriteEdsObjects(electricModules, pneumaticModules);
            }
            catch (Exception e)
            {
                throw new ArgumentException(e.Message, e);
            }

            this.SaveEdsFile(productName, outputFilePath);
        }
    }
}
