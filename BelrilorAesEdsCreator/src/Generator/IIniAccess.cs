/*
 * Internal access for reading and writing one string key in a named section of a file given by
 * path; reads take a fallback default.
 */
namespace Belrilor.AesEdsCreator.Generator
{
	internal interface IIniAccess
	{
		string GetString(string filePath, string sectionName, string keyName, string defaultValue);

		void SetString(string filePath, string sectionName, string keyName, string value);
	}
}
