/*
 * Rolls a die of the given size from one cryptographically random byte.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Talbenor.Common.Tools
{
    public class RandomTrue
    {
        public static int RollDice(int Size)
        {
            byte[] randomNumber = new byte[1]; // Number between 0 and 255 
            using (RNGCryptoServiceProvider Gen = new RNGCryptoServiceProvider())
                Gen.GetBytes(randomNumber);
            int randomValue = randomNumber[0]; // Number between 0 and 255
            // The byte modulo Size plus one gives 1 to Size when Size is at most 256: Size 6 with
            // byte 200 gives 200 % 6 = 2, so 3. A Size of 0 throws DivideByZeroException.
            return (randomValue % Size) + 1;
        }
    }
}
