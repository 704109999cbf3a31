using System;

namespace Belrilor.AesEdsCreator
{
    /// <summary>
    /// Thrown by the EDS file and the generator; the message is the error code's name.
    /// </summary>
    public class AesEdsCreatorException : Exception
    {
        #region Constructor
        public AesEdsCreatorException(AesEdsCreatorErrors error)
            : base(error.ToString())
        {
        }
        #endregion
    }
}
