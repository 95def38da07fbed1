/*
 * Implements the calculator contract by returning the sum of two integers.
 */
namespace CalculatorLib
{
    public class Calculator: ICalculator
    {
        /// <summary>
        /// Virtual, so a subclass can replace the addition.
        /// </summary>
        public virtual int AddOperation(int p1, int p2)
        {
            return p1 + p2;
        }
    }
}
