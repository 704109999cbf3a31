using System.Windows.Forms;

namespace Belrilor.AesEdsCreator
{
   public class ApplicationSettings : IApplicationSettings
   {
      // Properties
      public string ModuleDefinitionFile
      {
         // StartupPath is the executable's folder with no trailing separator, so the backslash is
         // added and the file must sit beside the executable.
         get
         {
            string path =
                  Application.StartupPath + @"\Esm_Aes.des";
            return path;
         }
      }

      public string EdsTemplateFile
      {
         get
         {
            string sometoken1 =
            Application.StartupPath + @"\Esm_Eds.eds";
            return sometoken1;
         }
      }

      public ApplicationSettings()
      { }
   }
}
