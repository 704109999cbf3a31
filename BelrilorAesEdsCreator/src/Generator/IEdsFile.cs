/*
 * Wraps an EDS document that is loaded from a path and saved to a path. It creates object,
 * file-info and device-info records and gets or sets them, with objects found by main and sub
 * index.
 */
using System;

namespace Belrilor.AesEdsCreator.Generator
{
	public interface IEdsFile : IDisposable
	{
		void Load(string filePath);

		void Save(string filePath);

		void Close();

		IEdsObject CreateObject();

		IEdsFileInfo CreateFileInfo();

		IEdsDeviceInfo CreateDeviceInfo();

		/// <summary>
		/// Objects are addressed by a 16-bit main index and an 8-bit sub-index, so sub-indices run
		/// from 0 to 255.
		/// </summary>
		IEdsObject GetObject(ushort mainIndex, byte subIndex);

		void SetObject(ushort mainIndex, byte subIndex, IEdsObject edsObject);

		IEdsFileInfo GetFileInfo();

		void SetFileInfo(IEdsFileInfo fileInfo);

		IEdsDeviceInfo GetDeviceInfo();

		void SetDeviceInfo(IEdsDeviceInfo deviceInfo);
	}
}
