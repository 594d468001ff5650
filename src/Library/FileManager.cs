/*
 * Moves and deletes files, and saves any object XmlSerializer can handle as XML written through a
 * Rijndael encrypting stream, then loads it back through the matching decrypting stream. Save and
 * load need the same key and IV strings, and each string becomes UTF-16 bytes, so n characters
 * give 2n bytes. With the default block size the IV must give 16 bytes, which is 8 characters, and
 * the key must be 8, 12 or 16 characters.
 */
using UnityEngine;

using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace Library
{
	public static class FileManager
	{
		public static void Move(string fromPath,string toPath)
		{
			System.IO.File.Move (fromPath, toPath);
		}

		public static T LoadFromXml<T> (string path, string key, string IV) where T : class
		{
		    // A missing file gives null rather than an exception, so callers can test for null to
		    // detect that nothing was saved.
		    if (File.Exists (path) == false) {
					return null;
				}

				T value = null;
				var bf = new XmlSerializer (typeof(T));
				//ファイルストリームを作る。FileModeはOpenであることに注意。
				using (SymmetricAlgorithm alg = new RijndaelManaged()) {
					ICryptoTransform decryptor = alg.CreateDecryptor (Encoding.Unicode.GetBytes (key), Encoding.Unicode.GetBytes (IV));
					using (var fs = new FileStream (path, FileMode.Open)) {
						using (var outStream = new CryptoStream(fs, decryptor, CryptoStreamMode.Read)) {
							// 逆シリアル化する
							value = (T)bf.Deserialize (outStream);
						}
					}
				}

				Debug.Log ("Load:" + path);

				return value;
		}
		
		public static void SaveToXml<T>(T obj,string path, string key, string IV)
		{
				var bf = new XmlSerializer (typeof(T));
				//ファイルストリームを作る。FileModeはCreateであることに注意。
				using (SymmetricAlgorithm alg = new RijndaelManaged()) {
						ICryptoTransform encryptor = alg.CreateEncryptor (Encoding.Unicode.GetBytes (key), Encoding.Unicode.GetBytes (IV));
						// FileMode.Create truncates any existing file, and disposing the
						// CryptoStream before the file stream writes the final padded block.
						using (var fs = new FileStream (path, FileMode.Create)) {
								using (var stream = new CryptoStream (fs, encryptor, CryptoStreamMode.Write)) {
										//シリアル化して書き込む
										bf.Serialize (stream, obj);
								}
						}
				}
				Debug.Log ("Save:" + path);
		}
		//================================================
		// ファイルの削除
		//================================================
		public static void DeleteFile(string path)
		{
				System.IO.File.Delete(path);
				Debug.Log ("Delete:" + path);
		} 
	}
}
