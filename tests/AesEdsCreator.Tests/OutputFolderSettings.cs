using System;
using System.IO;

namespace Belrilor.AesEdsCreator.Tests
{
    /// <summary>
    /// The shipped catalogue and template, copied beside the tests: the test host is not the program,
    /// so ApplicationSettings' startup path is not their folder.
    /// </summary>
    internal class OutputFolderSettings : IApplicationSettings
    {
        public string ModuleDefinitionFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Esm_Aes.des"); }
        }

        public string EdsTemplateFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Esm_Eds.eds"); }
        }
    }
}
