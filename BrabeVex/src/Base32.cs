/*
 * Turns a byte array into text five bits at a time, each five-bit group indexing a 32-character
 * alphabet, with no padding characters appended; CustomEncode runs Encode with the class's fixed
 * alphabet.
 */
using System.Linq;
using System.Text;

namespace BrabeVex {
    internal class Base32  {
        const int IN_BYTE_SIZE = 8;
        const int OUT_BYTE_SIZE = 5;
        const string CUSTOM_ALPHABET = "4DQS9FBGZ8L6MNT5CKXP7RYA2HJEV3UW";

        public static string Encode(byte[] data, char[] alphabetChars) {
            // Based on sample code at http://www.faqs.org/rfcs/rfc3548.html
            int srcIndex = 0;
            int offset = 0;
            StringBuilder result = new StringBuilder();
            while (srcIndex < data.Length) {
                int currentByte = data[srcIndex] >= 0 ? (int)data[srcIndex] : (int)data[srcIndex] + 256;
                int nextByte = 0;
                int charIndex = 0;

                // offset is where the next group starts inside the current byte; from 4 up the
                // group runs into the next byte, e.g. at offset 5 the low three bits shift left by
                // 2 and take the next byte's top two bits, with zeros past the end, so one input
                // byte yields two characters.
                if (offset > 3) {
                    if ((srcIndex + 1) < data.Length) {
                        nextByte = data[srcIndex + 1] >= 0 ? (int)data[srcIndex + 1] : (int)data[srcIndex + 1] + 256;
                    } else {
                        nextByte = 0;
                    }
                    charIndex = (currentByte & (0xff >> offset));
                    offset = (offset + OUT_BYTE_SIZE) % IN_BYTE_SIZE;
                    charIndex = charIndex << offset;
                    charIndex = charIndex | (nextByte >> (IN_BYTE_SIZE - offset));
                    srcIndex++;
                } else {
                    charIndex = (currentByte >> ((IN_BYTE_SIZE - OUT_BYTE_SIZE) - offset)) & 0x1f;
                    offset = (offset + OUT_BYTE_SIZE) % IN_BYTE_SIZE;
                    if (offset == 0) {
                        srcIndex++;
                    }
                }
                // charIndex stays within 0 to 31, so alphabetChars needs at least 32 entries.
                result.Append(alphabetChars[charIndex]);
            }

            return result.ToString();
        }

        static readonly char[] CustomAlphabetChars = CUSTOM_ALPHABET.ToCharArray();
        public static string CustomEncode(byte[] data) {
            return Encode(data, CustomAlphabetChars);
        }
    }
}
