using System;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex {
    /// <summary>
    /// Cette classe fournit des méthodes pour convertir des valeurs.
    /// </summary>
    internal class Convert {
        /// <summary>
        /// Only the digits 0–9 and the upper-case letters A–F are accepted; lower case throws.
        /// </summary>
        public static int HexCharToValue(char c) {
            int code = (int)c;
            if ((48 <= code) && (code <= (48 + 9))) {
                return code - 48;
            }
            if ((65 <= code) && (code <= (65 + 5))) {
                // 'A' is 65, so 65 - 55 = 10.
                return code - 55;
            }
            throw new Exception("Caractère incorrect : " + c.ToString());
        }
    }
}
