/*
 * Represents one intercepted AddOperation call on a calculator proxy; when invoked on the target,
 * it runs the proxy's callback with the two int arguments and stores the sum.
 */
using System;
using Castle.DynamicProxy.Internal;
using Castle.DynamicProxy;

namespace Castle.Proxies.Invocations {
	[Serializable]
	public class Calculator_AddOperation : InheritanceInvocation {
		public Calculator_AddOperation(Type targetType, object proxy, IInterceptor[] interceptors, System.Reflection.MethodInfo proxiedMethod, object[] arguments) : base(targetType, proxy, interceptors, proxiedMethod, arguments) {
		}

		protected override void InvokeMethodOnTarget() {
			// Both arguments are unboxed to int, so a value of another type throws
			// InvalidCastException; if the proxy is not a CalculatorProxy, the as-cast yields null
			// and the call throws.
			int result = (proxyObject as CalculatorProxy).AddOperation_callback((int)(GetArgumentValue(0)), (int)(GetArgumentValue(1)));
			ReturnValue = result;
		}
	}
}
