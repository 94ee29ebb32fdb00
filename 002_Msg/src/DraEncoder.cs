/*
 * Converts text to and from Base64 AES ciphertext. Both directions build a fresh AES provider
 * whose key is the SHA-256 hash of FileKey and whose IV is its MD5 hash, so equal input always
 * gives equal output. The bytes run through a CryptoStream into memory. Any failure inside the
 * transform is logged and turns into a null byte array.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class DraEncoder
{
    /// <summary>
    /// GetAes hashes this into both the key and the IV.
    /// </summary>
    const string FileKey = "<FILE_KEY>";


    public static string Encrypt(string sourceString)
    {
        var aes             = GetAes();
        var sourceByteArray = Encoding.UTF8.GetBytes(sourceString);

        // Base64 turns the ciphertext into a text string that can be saved as text.
        return Convert.ToBase64String(ProcessEncryptOrDecryptData("Encrypt", sourceByteArray, aes));
    }

    public static string Decrypt(string sourceString)
    {
        var aes             = GetAes();
        // This runs outside the try block, so malformed Base64 throws here instead of being
        // logged.
        var sourceByteArray = Convert.FromBase64String(sourceString);
        var destByteArray   = ProcessEncryptOrDecryptData("Decrypt", sourceByteArray, aes);
        
        return Encoding.UTF8.GetString(destByteArray);
    }

    private static AesCryptoServiceProvider GetAes()
    {
        AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
        SHA256CryptoServiceProvider SHA256CSP = new SHA256CryptoServiceProvider();
        MD5CryptoServiceProvider MD5CSP = new MD5CryptoServiceProvider();

        // SHA-256 gives 32 bytes, which is an AES-256 key. MD5 gives 16 bytes, which matches the
        // AES block size needed for the IV.
        var key = SHA256CSP.ComputeHash(Encoding.UTF8.GetBytes(FileKey));
        var iv = MD5CSP.ComputeHash(Encoding.UTF8.GetBytes(FileKey));

        aes.Key = key;
        aes.IV = iv;

        return aes;
    }

    /// <summary>
    /// The mode is chosen by string. Anything other than "Encrypt" or "Decrypt" throws inside the
    /// try, so it is logged and null is returned.
    /// </summary>
    private static byte[] ProcessEncryptOrDecryptData(string VellalixFileProcess, byte[] data,
        AesCryptoServiceProvider aes)
    {
        try
        {
            ICryptoTransform transform;
            switch (VellalixFileProcess)
            {
                case "Encrypt":
                    transform = aes.CreateEncryptor();
                    break;

                case "Decrypt":
                    transform = aes.CreateDecryptor();
                    break;

                default:
                    throw new Exception("Invailed VellalixFileProcess : " + VellalixFileProcess);
            }

            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(data, 0, data.Length);
                    // Writes the final padded block. Without it the output would lack its last
                    // block.
                    cryptoStream.FlushFinalBlock();
                    return memoryStream.ToArray();
                }
            }
        }
        catch (Exception exc) // FileIO restore decryption fail
        {
            // Failure returns null instead of throwing, and the callers pass that result straight
            // into Base64 or UTF-8 conversion.
            Debug.LogError($"Vellalix File {VellalixFileProcess} Error : {exc}");
            return null;
        }
    }
}
