/*
 * Supplies the paths of the module definition file and the EDS template file, each a fixed name
 * appended to the application's startup folder.
 */
using System.Windows.Forms;

namespace Belrilor.AesEdsCreator
{
   public class ApplicationSettings : IApplicationSettings
   {
      // Properties
      public string ModuleDefinitionFile
      {
         get
         {
            return Application.StartupPath + @"\Esm_Aes.des";
         }
      }

      public string EdsTemplateFile
      {
         get
         {
            return Application.StartupPath + @"\Esm_Eds.eds";
         }
      }

      public ApplicationSettings()
      { }
   }
}
