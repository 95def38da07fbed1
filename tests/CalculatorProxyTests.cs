/*
 * Tests check a calculator and a proxy that routes AddOperation through an array of interceptors.
 * The nested Interceptor wraps a lambda, so each test scripts its interceptors inline. The tests
 * cover plain addition, interceptor order, changed arguments and results, the proxy keeping the
 * caller's array, and calls that skip Proceed or pass a wrong argument type.
 */
using System;
using System.Collections.Generic;
using Castle.DynamicProxy;
using Castle.Proxies;
using CalculatorLib;
using Xunit;

namespace Tests
{
    public class CalculatorProxyTests
    {
        /// <summary>
        /// Whether the call reaches the calculator depends only on whether the lambda calls
        /// Proceed.
        /// </summary>
        private class Interceptor : IInterceptor
        {
            private readonly Action<IInvocation> action;

            public Interceptor(Action<IInvocation> action)
            {
                this.action = action;
            }

            public void Intercept(IInvocation invocation)
            {
                action(invocation);
            }
        }

        [Fact]
        public void CalculatorAddsAndWrapsOnOverflow()
        {
            ICalculator calculator = new Calculator();
            Assert.Equal(5, calculator.AddOperation(2, 3));
            // Unchecked int addition wraps, so MaxValue + 1 gives MinValue.
            Assert.Equal(int.MinValue, calculator.AddOperation(int.MaxValue, 1));
        }

        [Fact]
        public void DefaultProxyAddsThroughStandardInterceptor()
        {
            Assert.Equal(5, new CalculatorProxy().AddOperation(2, 3));
        }

        [Fact]
        public void InterceptorsRunInOrderAndMayChangeArgumentsAndResult()
        {
            List<string> calls = new List<string>();
            // Assigning null first lets the lambda capture the variable and compare it with
            // invocation.Proxy once the constructor returns.
            CalculatorProxy proxy = null;
            proxy = new CalculatorProxy(new IInterceptor[] {
                new Interceptor(invocation => {
                    calls.Add("first");
                    Assert.Same(CalculatorProxy.token_AddOperation, invocation.Method);
                    Assert.Same(proxy, invocation.Proxy);
                    invocation.SetArgumentValue(0, 10);
                    invocation.Proceed();
                }),
                new Interceptor(invocation => {
                    calls.Add("second");
                    invocation.Proceed();
                    invocation.ReturnValue = (int)invocation.ReturnValue * 2;
                })
            });
            // First sets argument 0 to 10, so the sum is 10 + 3 = 13, and second doubles it after
            // Proceed to give 26.
            Assert.Equal(26, proxy.AddOperation(2, 3));
            Assert.Equal(new[] { "first", "second" }, calls);
        }

        [Fact]
        public void ProxyIsItsOwnTargetAndKeepsTheGivenInterceptorArray()
        {
            IInterceptor[] interceptors = { new StandardInterceptor() };
            CalculatorProxy proxy = new CalculatorProxy(interceptors);
            Assert.Same(proxy, proxy.DynProxyGetTarget());
            Assert.Same(interceptors, proxy.GetInterceptors());
            // The proxy reads the same array, so replacing an element after construction changes
            // the next call, and this interceptor returns 7 without proceeding.
            interceptors[0] = new Interceptor(invocation => invocation.ReturnValue = 7);
            Assert.Equal(7, proxy.AddOperation(2, 3));
        }

        [Fact]
        public void InterceptorsThatSkipTheCallOrBreakArgumentsDecideOrFail()
        {
            Assert.Equal(42, new CalculatorProxy(new IInterceptor[] { new Interceptor(invocation => invocation.ReturnValue = 42) }).AddOperation(2, 3));
            // No result is set here, so the test expects a NullReferenceException.
            Assert.Throws<NullReferenceException>(() => new CalculatorProxy(new IInterceptor[] { new Interceptor(invocation => { }) }).AddOperation(2, 3));
            CalculatorProxy proxy = new CalculatorProxy(new IInterceptor[] { new Interceptor(invocation => {
                // A string in the int slot makes Proceed fail with InvalidCastException.
                invocation.SetArgumentValue(0, "two");
                invocation.Proceed();
            }) });
            Assert.Throws<InvalidCastException>(() => proxy.AddOperation(2, 3));
        }
    }
}
