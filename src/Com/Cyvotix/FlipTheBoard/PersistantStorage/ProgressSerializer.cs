/*
 * Saves objects as XML that is encrypted with Rijndael and written as Base64 text, and loads them
 * back the reverse way. The key comes from the device's unique identifier, so a file can only be
 * read where that identifier is the same. Load throws if the file is missing or cannot be
 * decrypted or parsed, and callers decide how to recover.
 */
using UnityEngine;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace Com.Cyvotix.FlipTheBoard.PersistantStorage
{
	public static class ProgressSerializer
	{
		/// <summary>
		/// The device identifier with hyphens removed; CreateRijndaelManaged uses its first 16
		/// UTF-8 bytes.
		/// </summary>
		private static readonly string PrivateKey = SystemInfo.deviceUniqueIdentifier.Replace("-", string.Empty);
		
		public static T Load<T>(string path){
			// The decrypted XML is written into this memory stream, then rewound to position 0 so
			// that XmlSerializer reads it from the start.
			var iostream = new MemoryStream();
			using(var writer = new StreamWriter(iostream))
			using(StreamReader reader = new StreamReader(path)){
				string toDecrypt = reader.ReadToEnd();
				string decrypted = DecryptData(toDecrypt);
				writer.AutoFlush = true;
				writer.WriteLine(decrypted);
				iostream.Flush();
				iostream.Position = 0;
				var xmls = new XmlSerializer(typeof(T));
				T obj = (T)xmls.Deserialize(iostream);
				reader.Close ();
				writer.Close();
				return obj;
			}
		}
		
		/// <summary>
		/// Serializes value as T to XML in memory, rewinds the stream and reads it back as text,
		/// then overwrites the file at path with the Base64 ciphertext. The line break added by
		/// WriteLine is whitespace, which Convert.FromBase64String skips on load.
		/// </summary>
		public static void Save<T>(string path, object value){
			var xmls = new XmlSerializer(typeof(T));
			using(var iostream = new MemoryStream()){
				xmls.Serialize(iostream, value);
				iostream.Flush();
				iostream.Position = 0;
				var reader = new StreamReader(iostream);
				string toEncrypt = reader.ReadToEnd();
				FileStream file = new FileStream(path, FileMode.Create);
				var writer = new StreamWriter(file);
				writer.WriteLine(EncryptData(toEncrypt));
				writer.Close();
				file.Close();
			}
		}
		
		private static string EncryptData(string toEncrypt){
			byte[] toEncryptByteArray = Encoding.UTF8.GetBytes(toEncrypt);
			var rm = CreateRijndaelManaged();
			var cTransform = rm.CreateEncryptor();
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptByteArray , 0, toEncryptByteArray.Length);
			return System.Convert.ToBase64String(resultArray, 0, resultArray.Length);
		}
		
		private static string DecryptData(string toDecrypt){
			byte[] toDecryptByteArray = System.Convert.FromBase64String(toDecrypt);
			var rm = CreateRijndaelManaged();
			var cTransform = rm.CreateDecryptor();
			byte[] resultArray = cTransform.TransformFinalBlock(toDecryptByteArray , 0, toDecryptByteArray.Length);
			return Encoding.UTF8.GetString(resultArray);
		}
		
		/// <summary>
		/// Builds a 128-bit key from the first 16 bytes of the identifier; Array.Copy throws if
		/// there are fewer. ECB mode uses no IV, so an encryptor and a decryptor built by separate
		/// calls still agree. PKCS7 pads the data to whole 16-byte blocks.
		/// </summary>
		private static RijndaelManaged CreateRijndaelManaged()
		{
			byte[] keyArray = Encoding.UTF8.GetBytes(PrivateKey);
			var rDel = new RijndaelManaged();
			byte[] newKeysArray = new byte[16];
			System.Array.Copy(keyArray, 0, newKeysArray, 0, 16);
			rDel.Key = newKeysArray;
			rDel.Mode = CipherMode.ECB;
			rDel.Padding = PaddingMode.PKCS7;
			return rDel;
		}
	}
}
