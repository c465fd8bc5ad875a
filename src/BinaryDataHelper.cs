using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class BinaryDataHelper
{

	/// <summary>
	/// Ghi du lieu vao file binary.
	/// </summary>
	/// <param name="path">Duong dan.</param>
	/// <param name="Data">Du lieu.</param>
	public static void WriteBinaryData(string path, string Data)
	{

		// The old file is deleted first, so a failure while writing leaves no save at all.
		if(File.Exists(path))
		File.Delete(path);

		File.WriteAllBytes (path, GetBytes (Data));


	}





	public static byte[] GetBytes(string string_data)
	{
		// Plain ASCII, not compressed or encrypted; characters outside ASCII become '?' and are
		// lost.
		return Encoding.ASCII.GetBytes(string_data);
	}

	public static string LoadFromBinaryToString(string path)
	{
		// A missing file gives an empty string, which callers treat as no saved data.
		if (!File.Exists (path))
			return string.Empty;

		byte[] _byte_data = File.ReadAllBytes (path);

		// Older saves wrap the bytes in a serialized byte array header.
		if (_byte_data.Length >= 27 && _byte_data [0] == 0 && _byte_data [17] == 15 && _byte_data [26] == 2) {
			// The 4-byte length read at offset 22 must fit in the bytes after the 27-byte header,
			// otherwise the whole file is decoded as is.
			int length = BitConverter.ToInt32 (_byte_data, 22);
			if (length >= 0 && length <= _byte_data.Length - 27) {
				byte[] _legacy = new byte[length];
				Buffer.BlockCopy (_byte_data, 27, _legacy, 0, length);
				_byte_data = _legacy;
			}
		}

		return Encoding.ASCII.GetString(_byte_data);
	}
}
