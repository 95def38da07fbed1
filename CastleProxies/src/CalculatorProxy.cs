/*
 * Subclasses Calculator so that each AddOperation call passes through a Castle DynamicProxy
 * invocation carrying the interceptor array before the base implementation runs. The static
 * constructor resolves the base method once. The override boxes both arguments, builds the
 * invocation, calls Proceed and unboxes the int result. The parameterless constructor installs one
 * StandardInterceptor, and the other constructor keeps the caller's array.
 */
#pragma warning disable 1591

namespace Castle.Proxies
{
    using System;
    
    
    [System.Serializable()]
    [System.Xml.Serialization.XmlInclude(typeof(global::CalculatorLib.Calculator))]
    public class CalculatorProxy : global::CalculatorLib.Calculator, Castle.DynamicProxy.IProxyTargetAccessor
    {
        public static Castle.DynamicProxy.ProxyGenerationOptions proxyGenerationOptions;
        
        [System.Xml.Serialization.XmlIgnore()]
        public Castle.DynamicProxy.IInterceptor[] __interceptors;
        
        public static System.Reflection.MethodInfo token_AddOperation;

        static CalculatorProxy()
        {
            Type[] args;
            System.Reflection.MethodInfo method;
            args = new Type[2];
            args[0] = typeof(int);
            args[1] = typeof(int);
            // Matches by exact parameter types (int, int) among public and non-public instance
            // methods; if nothing matches, GetMethod returns null and token_AddOperation stays
            // null.
            method = typeof(global::CalculatorLib.Calculator).GetMethod("AddOperation", ((System.Reflection.BindingFlags)(((System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) 
                                | System.Reflection.BindingFlags.Instance))), null, args, null);
            token_AddOperation = method;
        }

        public int AddOperation_callback(int p1, int p2)
        {
            // The base call skips the override, so reaching Calculator's own AddOperation here
            // does not re-enter interception.
            return base.AddOperation(p1, p2);
        }
        
        public override int AddOperation(int p1, int p2)
        {
            Castle.Proxies.Invocations.Calculator_AddOperation invocation;
            System.Type type;
            CalculatorProxy proxy;
            Castle.DynamicProxy.IInterceptor[] interceptors;
            System.Reflection.MethodInfo method;
            object[] args;
            type = typeof(global::CalculatorLib.Calculator);
            proxy = this;
            interceptors = this.__interceptors;
            method = token_AddOperation;
            args = new object[2];
            args[0] = ((object)(p1));
            args[1] = ((object)(p2));
            invocation = new Castle.Proxies.Invocations.Calculator_AddOperation(type, proxy, interceptors, method, args);
            invocation.Proceed();
            // The cast unboxes ReturnValue and throws if it is null or not an int, for example
            // when nothing sets it.
            return (int)invocation.ReturnValue;
        }
        
        public object DynProxyGetTarget()
        {
            // There is no separate target object, so the proxy returns itself.
            return this;
        }
        
        public Castle.DynamicProxy.IInterceptor[] GetInterceptors()
        {
            return this.__interceptors;
        }

        [System.Diagnostics.DebuggerHiddenAttribute()]
        public CalculatorProxy(Castle.DynamicProxy.IInterceptor[] interceptors) : 
                base()
        {
            this.__interceptors = interceptors;
        }
        
        [System.Diagnostics.DebuggerHiddenAttribute()]
        public CalculatorProxy() : 
                base()
        {
            this.__interceptors = new Castle.DynamicProxy.IInterceptor[1];
            this.__interceptors[0] = new Castle.DynamicProxy.StandardInterceptor();
        }
    }
}
