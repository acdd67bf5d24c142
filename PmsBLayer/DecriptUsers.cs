namespace PmsBLayer
{
    using System;
    using System.Text;
    using System.Security.Cryptography;

    public class DecriptUsers
    {
        /// <summary>
        /// The useHashing flag must match the one used to encrypt, since it decides the key bytes.
        /// Input must be Base64 or FormatException is thrown.
        /// </summary>
        public static string Decrypt(string cipherString, bool useHashing)
        {
            byte[] keyArray;
            //get the byte code of the string

            byte[] toEncryptArray = Convert.FromBase64String(cipherString);

            string key="<decryption-key>";
           
            if (useHashing)
            {
                MD5CryptoServiceProvider hashmd5;
                //if hashing was used get the hash code with regards to your key
                hashmd5 = new MD5CryptoServiceProvider();
                // MD5 yields 16 bytes, which TripleDES takes as a two-part key. Unhashed UTF-8 key
                // bytes must be 16 or 24 long, or setting Key throws.
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                //release any resource held by the MD5CryptoServiceProvider

                hashmd5.Clear();
            }
            else
            {
                //if hashing was not implemented get the byte code of the key
                keyArray = UTF8Encoding.UTF8.GetBytes(key);
            }

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            //set the secret key for the tripleDES algorithm
            tdes.Key = keyArray;
            //mode of operation. there are other 4 modes. 
            //We choose ECB(Electronic code Book)

            tdes.Mode = CipherMode.ECB;
            //padding mode(if any extra byte added)

            tdes.Padding = PaddingMode.PKCS7;

            // The input must be whole 8-byte blocks. A wrong key usually fails the PKCS7 check and
            // throws.
            ICryptoTransform cTransform = tdes.CreateDecryptor();
            //transform the specified region of bytes array to resultArray
            byte[] resultArray =
              cTransform.TransformFinalBlock(toEncryptArray, 0,
              toEncryptArray.Length);
            //Release resources held by TripleDes Encryptor
            tdes.Clear();
            //return the Clear decrypted TEXT
            return UTF8Encoding.UTF8.GetString(resultArray);
        }
    }
}
