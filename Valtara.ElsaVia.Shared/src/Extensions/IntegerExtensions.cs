/*
 * Parity tests that hold for negatives: -3 % 2 is -1, so -3 is odd.
 */
namespace Valtara.ElsaVia.Shared.Shared.Extensions
{
    public static class IntegerExtensions
    {
        public static bool IsEven(this int value) 
        {
            return value % 2 == 0;
        }

        public static bool IsOdd(this int value)
        {
            return !IsEven(value);
        }
    }
}
