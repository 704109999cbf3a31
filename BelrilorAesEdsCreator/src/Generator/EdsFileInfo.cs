/*
 * Holds the header fields of an EDS file (name, version, revision, description, creation and
 * modification stamps and authors) as a plain settable object. The parameterless constructor
 * leaves every field at its default. The other constructor copies values from an EDSLibWrapper
 * IEDSFileInfo. It reads each source property once at construction, so later changes to that
 * source are not seen here.
 */
using EDSLibWrapper;

namespace Belrilor.AesEdsCreator.Generator
{
   public class EdsFileInfo : IEdsFileInfo
   {
      /// <summary>
      /// Setters store values exactly as given, with no checks. FileVersion and FileRevision accept
      /// any byte from 0 to 255.
      /// </summary>
      public string FileName
      {
         get { return this.fileName; }
         set { this.fileName = value; }
      } public byte FileVersion {
get { return this.fileVersion; }
set { this.fileVersion = value; } }
      public byte FileRevision {
get { return this.fileRevision; }
set { this.fileRevision = value; } }
      public string EDSVersion {
get { return this.edsVersion; }
set { this.edsVersion = value; } }
      public string Description {
get { return this.description; }
set { this.description = value; } }
      public double CreationTime {
get { return this.creationTime; }
set { this.creationTime = value; } }
      public double CreationDate {
get { return this.creationDate; }
set { this.creationDate = value; } }
      public string CreatedBy {
get { return this.createdBy; }
set { this.createdBy = value; } }
      public double ModificationTime {
get { return this.modificationTime; }
set { this.modificationTime = value; } }
      public double ModificationDate {
get { return this.modificationDate; }
set { this.modificationDate = value; } }
      public string ModifiedBy {
get { return this.modifiedBy; }
set { this.modifiedBy = value; } }
      public string LastEDS {
get { return this.lastEds; }
set { this.lastEds = value; } }
      /// <summary>
      /// Strings start as null, and the byte and double fields start at zero, until they are set.
      /// </summary>
      public EdsFileInfo()
      { }
      /// <summary>
      /// Copies the file info of an EDS storage.
      /// </summary>
      public EdsFileInfo(IEDSFileInfo fileInfo)
      {
         // Reads all twelve source properties in turn. A null fileInfo throws
         // NullReferenceException at this first access.
         this.fileName = fileInfo.FileName;
         this.fileVersion = fileInfo.FileVersion;
         this.fileRevision = fileInfo.FileRevision;
         this.edsVersion = fileInfo.EDSVersion;
         this.description = fileInfo.Description;
         this.creationTime = fileInfo.CreationTime;
         this.creationDate = fileInfo.CreationDate;
         this.createdBy = fileInfo.CreatedBy;
         this.modificationTime = fileInfo.ModificationTime;
         this.modificationDate = fileInfo.ModificationDate;
         this.modifiedBy = fileInfo.ModifiedBy;
         this.lastEds = fileInfo.LastEDS;
      }
      /// <summary>
      /// Backing fields for the properties above. Each property reads or writes its own field
      /// directly.
      /// </summary>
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
