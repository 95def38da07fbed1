/*
 * Declares the one addition operation that Calculator implements, so callers can depend on the
 * interface.
 */
namespace CalculatorLib
{
    public interface ICalculator
    {
        int AddOperation(int p1, int p2);

    }
}
