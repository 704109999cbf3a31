namespace Belrilor.AesEdsCreator
{
    /// <summary>
    /// Error codes carried by AesEdsCreatorException.
    /// </summary>
    public enum AesEdsCreatorErrors
    {
        NO_EDSFILE_LOADED,
        CANT_CREATE_EDSOBJECT,
        CANT_CREATE_FILEINFO,
        CANT_CREATE_DEVICEINFO,
        ERROR_SET_DEVICEINFO,
        NO_FREE_PDO
    }
}
