/*
 * Produces the lowercase hex MD5 digest of a string's UTF-8 bytes.
 */
using System;
using System.Text;
using System.Security.Cryptography;

public class MD5Tool
{
    public static string CalculateMD5Hash(string input)
    {
        // Use input string to calculate MD5 hash
        var bytes = new UTF8Encoding().GetBytes(input);
        var hashBytes = new MD5CryptoServiceProvider().ComputeHash(bytes);
        string result = string.Empty;
        for(int i =0; i<hashBytes.Length; i++){
        // Each byte becomes two hex digits; for example, byte 10 gives "a", which is padded to
        // "0a".
        result += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }
        // MD5 has 16 bytes, so the loop already yields 32 characters.
        return result.PadLeft(32, '0');
    }
}
