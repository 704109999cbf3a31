/*
 * Records an assembly's name, version and location, sorted by name and then version, with equality
 * and hashing over all three fields.
 */
using System;

namespace Belrilor.AesEdsCreator
{
   class AssemblyData : IComparable
   {
      public string Name;
      public string Version;
      public string Location;
      public int CompareTo(object obj)
      {
         // The cast throws InvalidCastException when obj is not an AssemblyData.
         AssemblyData other = (AssemblyData)obj;
         int result = string.Compare(this.Name, other.Name, StringComparison.OrdinalIgnoreCase);
         // Versions compare ordinally, not numerically: "1.10" sorts before "1.9" because '1'
         // precedes '9' at the third character.
         return (result != 0 ? result : string.CompareOrdinal(this.Version, other.Version));
      }
      public override bool Equals(object obj)
      {
         AssemblyData other = obj as AssemblyData;
         return (other != null) && (this.Name == other.Name) && (this.Version == other.Version) && (this.Location == other.Location);
      }
      public override int GetHashCode()
      {
         return (this.Name + "|" + this.Version + "|" + this.Location).GetHashCode();
      }
      public AssemblyData()
      { }
   }
}
