/*
 * Encrypts and decrypts with AES, using one key and IV held in static fields, for two purposes:
 * text stored in a file, and a Base64 key that packs a serial number and a 16-bit option set.
 * EncryptTextToFile and DecryptTextFromFile form one pair, turning a string into a ciphertext file
 * and back. EncryptToKey and DecryptFromKey form the other pair: they use a fixed 15-byte block
 * with the serial number first, zero-padded to 13 bytes, followed by the two option bytes. Both
 * pairs depend on KEY and IV staying the same, so changing either makes all earlier output
 * unreadable.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using PQProFramework.Data;
using PQProFramework.Helpers;

namespace PQProFramework.Encryption {
    public static class EncryptionHelper {
        #region Constants
        /// <summary>
        /// Width in bytes of the serial-number region of the key block; the option bytes start
        /// right after it.
        /// </summary>
        private const Int32 MaximumSerialNumberSize = 13;
        /// <summary>
        /// The options are stored as two bytes, high byte first.
        /// </summary>
        private const Int32 MaximumOptionsSize = 2;
        #endregion

        #region Attributes
        /// <summary>
        /// AES accepts only 16, 24 or 32 byte keys, so the length of this string sets the key size.
        /// </summary>
        private static Byte[] KEY = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_32_CHARACTERS_00");
        /// <summary>
        /// Must be 16 bytes, the AES block size, or assigning Aes.IV throws.
        /// </summary>
        private static Byte[] IV = new Byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        #endregion

        #region Methods
        public static void EncryptTextToFile(String text, String fileName) {
            using(AesCryptoServiceProvider Aes = new AesCryptoServiceProvider()) {
                Aes.Key = KEY;
                Aes.IV = IV;

                using(ICryptoTransform Encryptor = Aes.CreateEncryptor(Aes.Key, Aes.IV)) {
                    using(MemoryStream MemoryStream_ = new MemoryStream()) {
                        using(CryptoStream CryptoStream_ = new CryptoStream(MemoryStream_, Encryptor, CryptoStreamMode.Write)) {
                            Byte[] TheBack;

                            // Disposing the writer also closes the CryptoStream, which writes the
                            // final padded block, so the memory stream is complete only after this
                            // block ends.
                            using(StreamWriter StreamWriter_ = new StreamWriter(CryptoStream_)) {
                                StreamWriter_.Write(text);
                            }

                            // MemoryStream.ToArray still works after the stream has been closed by
                            // the CryptoStream.
                            TheBack = MemoryStream_.ToArray();

                            // FileMode.Create overwrites an existing file and cuts it to the new
                            // length.
                            using(BinaryWriter BinaryWriter_ = new BinaryWriter(new FileStream(fileName, FileMode.Create))) {
                                BinaryWriter_.Write(TheBack);
                            }
                        }
                    }
                }           
            }
        }
        /// <summary>
        /// Reads the whole file into memory, then decrypts it; a missing file throws from
        /// FileMode.Open, and a wrong key or damaged data fails the padding check as a
        /// CryptographicException.
        /// </summary>
        public static String DecryptTextFromFile(String fileName) {
            String Result = String.Empty;
            Byte[] Bytes;

            using (BinaryReader BinaryReader_ = new BinaryReader(new FileStream(fileName, FileMode.Open))) {
                Bytes = new Byte[(Int32)BinaryReader_.BaseStream.Length];

                BinaryReader_.Read(Bytes, 0, Bytes.Length);
            }

            using (AesCryptoServiceProvider Aes = new AesCryptoServiceProvider()) {
                Aes.Key = KEY;
                Aes.IV = IV;

                using (ICryptoTransform Decryptor = Aes.CreateDecryptor(Aes.Key, Aes.IV)) {
                    using (MemoryStream MemoryStream_ = new MemoryStream(Bytes)) {
                        using (CryptoStream CryptoStream_ = new CryptoStream(MemoryStream_, Decryptor, CryptoStreamMode.Read)) {
                            using (StreamReader StreamReader_ = new StreamReader(CryptoStream_)) {
                                // StreamReader and the StreamWriter in EncryptTextToFile both
                                // default to UTF-8, so the text round-trips.
                                Result = StreamReader_.ReadToEnd();
                            }
                        }
                    }
                }                
            }

            return(Result);
        }

        public static String EncryptToKey(String SerialNumber, Option Options) {
            if (String.IsNullOrEmpty(SerialNumber)) {
                throw (new ArgumentException("Serial number can't be null or empty."));
            }

            // A serial number of exactly 13 characters passes this check.
            if (SerialNumber.Length > MaximumSerialNumberSize) {
                throw (new ArgumentException(String.Format("Serial number must be less than {0} characters.", MaximumSerialNumberSize)));
            }

            // A value with bit 0x8000 set is rejected, and the error names Option.OptionEnable.
            if (((UInt16)Options & 0x8000) > 0) {
                throw (new ArgumentException(String.Format("The flag '{0}' must be set to 0.", Option.OptionEnable)));
            }

            String Result;

            using (AesCryptoServiceProvider Aes = new AesCryptoServiceProvider()) {
                Aes.Key = KEY;
                Aes.IV = IV;

                Byte[] SerialNumberBytes;
                Byte[] OptionBytes;
                Byte[] TheKey;

                using (ICryptoTransform Encryptor = Aes.CreateEncryptor(Aes.Key, Aes.IV)) {
                    using(MemoryStream MemoryStream_ = new MemoryStream()) {
                        using (CryptoStream CryptoStream_ = new CryptoStream(MemoryStream_, Encryptor, CryptoStreamMode.Write)) {
                            using(BinaryWriter BinaryWriter_ = new BinaryWriter(CryptoStream_)) {
                                // Example: serial "AB12" gives four bytes, then nine zero bytes,
                                // then two option bytes; the 15 bytes plus one byte of padding
                                // make one 16-byte block, which encodes as 24 Base64 characters.
                                SerialNumberBytes = Encoding.UTF8.GetBytes(SerialNumber);

                                OptionBytes = new Byte[MaximumOptionsSize];

                                OptionBytes[0] = ByteHelper.GetMSB((UInt16)Options);
                                OptionBytes[1] = ByteHelper.GetLSB((UInt16)Options);

                                // The new array is all zeros, so unused serial bytes act as the
                                // padding that DecryptFromKey removes.
                                TheKey = new Byte[MaximumSerialNumberSize + MaximumOptionsSize];

                                Array.Copy(SerialNumberBytes, 0, TheKey, 0, SerialNumberBytes.Length);
                                Array.Copy(OptionBytes, 0, TheKey, MaximumSerialNumberSize, OptionBytes.Length);

                                BinaryWriter_.Write(TheKey);
                            }
                        }

                        // Read only after the CryptoStream using block has closed, so the final
                        // block is included.
                        Result = Convert.ToBase64String(MemoryStream_.ToArray());
                    }
                }
            }

            return (Result);
        }
        /// <summary>
        /// Reverses EncryptToKey. Every failure inside, such as bad Base64, a null key, a padding
        /// error or too few decrypted bytes, is replaced by one ArgumentException that quotes the
        /// key text.
        /// </summary>
        public static void DecryptFromKey(String EncryptedKey, out String SerialNumber, out Option Options) {
            try {
                using (AesCryptoServiceProvider Aes = new AesCryptoServiceProvider()) {
                    Aes.Key = KEY;
                    Aes.IV = IV;
                    Byte[] CipherTextBytes = Convert.FromBase64String(EncryptedKey);

                    using (ICryptoTransform Decryptor = Aes.CreateDecryptor(Aes.Key, Aes.IV)) {
                        using (MemoryStream MemoryStream_ = new MemoryStream(CipherTextBytes)) {
                            using (CryptoStream CryptoStream_ = new CryptoStream(MemoryStream_, Decryptor, CryptoStreamMode.Read)) {
                                using (BinaryReader BinaryReader_ = new BinaryReader(CryptoStream_)) {
                                    Byte[] TheKey = BinaryReader_.ReadBytes(MaximumSerialNumberSize + MaximumOptionsSize);

                                    Byte[] SerialNumberBytes = new Byte[MaximumSerialNumberSize];
                                    Byte[] OptionBytes = new Byte[MaximumOptionsSize];

                                    Array.Copy(TheKey, 0, SerialNumberBytes, 0, SerialNumberBytes.Length);
                                    Array.Copy(TheKey, MaximumSerialNumberSize, OptionBytes, 0, OptionBytes.Length);

                                    SerialNumber = Encoding.UTF8.GetString(SerialNumberBytes);
                                    // Removes the zero padding, along with any zero characters
                                    // elsewhere in the decoded text.
                                    SerialNumber = SerialNumber.Replace("\0", "");

                                    // Reverses the split in EncryptToKey: bytes 0x01 and 0x03 give
                                    // 0x0103.
                                    Options = (Option)(UInt16)(OptionBytes[0] << 8 | OptionBytes[1]);
                                }
                            }
                        }
                    }
                }
            } catch {
                throw (new ArgumentException(String.Format("Invalid key '{0}'.", EncryptedKey)));
            }
        }
        #endregion
    }
}
