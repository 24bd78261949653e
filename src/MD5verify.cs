using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace FlashShow
{
    class MD5verify
    {
        internal readonly string md5value;

        public MD5verify()
        {
            md5value = Properties.Resources.md5;
        }

        public string genMD5(string filename)
        {
            return getMd5Hash(getByte(filename));
        }

        public bool verifyMD5(string filename)
        {
            return verifyMd5Hash(getByte(filename));
        }

        private byte[] getByte(string filename)
        {
            if (File.Exists(filename))
            {
                // Reads the whole file into one buffer; the missing-file case throws below instead
                // of returning empty bytes.
                FileStream fs = new FileStream(filename,FileMode.Open,FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                byte[] buf = new byte[fs.Length];
                // A single Read is trusted to fill the buffer, so the hash covers only the bytes
                // it returned.
                br.Read(buf, 0, buf.Length);
                br.Close();
                fs.Close();
                return buf;
            }
            throw new Exception("File not Found");
        }

        private string getMd5Hash(byte[] input)
        {

            // Create a new instance of the MD5CryptoServiceProvider object.
            MD5 md5Hasher = new MD5CryptoServiceProvider();

            // Compute the hash of the input bytes.
            byte[] data = md5Hasher.ComputeHash(input);

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // Upper-case hex, two digits per byte, so a 16-byte MD5 gives a 32-character
                // string.
                sBuilder.Append(data[i].ToString("X2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        /// <summary>
        /// Compares against the checksum loaded from resources when this object was built, not
        /// against any file-specific value.
        /// </summary>
        private bool verifyMd5Hash(
            byte[] input)
        {

            // Hash the input.
            string hashOfInput = getMd5Hash(input);

            // Create a StringComparer an comare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;


            // Case is ignored so a lower-case stored checksum still matches the upper-case output
            // of getMd5Hash.
            if (0 == comparer.Compare(hashOfInput, md5value))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

}
