using System;
using Castle.DynamicProxy;
using Castle.Proxies;

namespace Example
{
    /// <summary>
    /// Lets each call run, then prints the method, its arguments and the result.
    /// </summary>
    public class PrintingInterceptor : IInterceptor
    {
        public void Intercept(IInvocation invocation)
        {
            invocation.Proceed();
            Console.WriteLine("{0}({1}) = {2}", invocation.Method.Name, string.Join(", ", invocation.Arguments), invocation.ReturnValue);
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            CalculatorProxy calculator = new CalculatorProxy(new IInterceptor[] { new PrintingInterceptor() });
            calculator.AddOperation(int.Parse(args[0]), int.Parse(args[1]));
        }
    }
}
