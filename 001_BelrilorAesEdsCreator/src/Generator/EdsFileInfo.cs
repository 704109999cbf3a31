using System.Runtime.CompilerServices;

namespace Belrilor.AesEdsCreator.Generator
{
   /// <summary>
   /// File metadata, filled through setters after the parameterless constructor.
   /// </summary>
   public class EdsFileInfo : IEdsFileInfo
   {
      public string FileName
      {
         get { return default(string); }
         set { }
      } public byte FileVersion {
get { return default(byte); }
set { } }
      /// <summary>
      /// Like FileVersion, this is a byte from 0 to 255.
      /// </summary>
      public byte FileRevision {
get { return default(byte); }
set { } }
      /// <summary>
      /// EDSVersion is a string, unlike FileVersion, so nothing here checks its format.
      /// </summary>
      public string EDSVersion {
get { return default(string); }
set { } }
      public string Description {
get { return default(string); }
set { } }
      /// <summary>
      /// Times and dates are separate doubles rather than DateTime values, so one moment spans two
      /// properties.
      /// </summary>
      public double CreationTime {
get { return default(double); }
set { } }
      public double CreationDate {
get { return default(double); }
set { } }
      public string CreatedBy {
get { return default(string); }
set { } }
      public double ModificationTime {
get { return default(double); }
set { } }
      public double ModificationDate {
get { return default(double); }
set { } }
      public string ModifiedBy {
get { return default(string); }
set { } }
      public string LastEDS {
get { return default(string); }
set { } }
      public EdsFileInfo()
      { }
      private string fileName;
      private byte fileVersion;
      private byte fileRevision;
      private string edsVersion;
      private string description;
      private double creationTime;
      private double creationDate;
      private string createdBy;
      private double modificationTime;
      private double modificationDate;
      private string modifiedBy;
      private string lastEds;
   }
}
