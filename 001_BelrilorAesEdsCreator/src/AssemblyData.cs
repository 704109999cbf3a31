using System;
using System.Runtime.CompilerServices;

namespace Belrilor.AesEdsCreator
{
   class AssemblyData : IComparable
   {
      public string Name;
      public string Version;
      public string Location;
      /// <summary>
      /// List&lt;T&gt;.Sort without a comparer orders items through this method.
      /// </summary>
      public int CompareTo(object obj)
      { return default(int); }
      /// <summary>
      /// Overridden with GetHashCode, so equal objects must return equal hash codes.
      /// </summary>
      public override bool Equals(object obj)
      { return true; }
      public override int GetHashCode()
      { return default(int); }
      public AssemblyData()
      { }
   }
}
