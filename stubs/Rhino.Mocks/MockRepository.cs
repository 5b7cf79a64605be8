// Stand-in for Rhino Mocks (namespace Rhino.Mocks): strict record and playback mocks on Castle.Core's
// DynamicProxy, with only the members that this repository's fixtures call.
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.DynamicProxy;
using Rhino.Mocks.Exceptions;

namespace Rhino.Mocks.Exceptions
{
    public class ExpectationViolationException : Exception
    {
        public ExpectationViolationException(string message) : base(message) { }
    }
}

namespace Rhino.Mocks
{
    /// <summary>Creates mocks, records the calls expected of them, then plays them back.</summary>
    public class MockRepository
    {
        static readonly ProxyGenerator generator = new ProxyGenerator();
        [ThreadStatic] internal static Expectation LastRecorded;

        readonly List<Expectation> expectations = new List<Expectation>();
        bool recording = true;

        public T CreateMock<T>() where T : class
        {
            return generator.CreateInterfaceProxyWithoutTarget<T>(new Interceptor(this));
        }

        /// <summary>Calls on the mocks are recorded as expected until the result is disposed.</summary>
        public IDisposable Record()
        {
            recording = true;
            return new Scope(() => recording = false);
        }

        /// <summary>Calls on the mocks must be expected ones; disposing the result checks that every one came.</summary>
        public IDisposable Playback()
        {
            recording = false;
            return new Scope(() =>
            {
                var missing = expectations.Where(expectation => !expectation.Happened).ToList();
                if (missing.Count > 0)
                    throw new ExpectationViolationException("Expected calls that never came: " + string.Join(", ", missing));
            });
        }

        class Scope : IDisposable
        {
            readonly Action end;
            public Scope(Action end) { this.end = end; }
            public void Dispose() { end(); }
        }

        class Interceptor : IInterceptor
        {
            readonly MockRepository repository;
            public Interceptor(MockRepository repository) { this.repository = repository; }

            public void Intercept(IInvocation invocation)
            {
                var returnType = invocation.Method.ReturnType;
                if (repository.recording)
                {
                    LastRecorded = new Expectation { Method = invocation.Method.Name, Arguments = invocation.Arguments };
                    repository.expectations.Add(LastRecorded);
                    // While recording, a call returns the default of its type, and this stub never
                    // requires a Return for it. Rhino Mocks instead throws an
                    // InvalidOperationException when a recorded call with a return value is left
                    // without one.
                    invocation.ReturnValue = returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
                    return;
                }
                var expected = repository.expectations.FirstOrDefault(expectation => !expectation.Happened &&
                    expectation.Method == invocation.Method.Name && expectation.Arguments.SequenceEqual(invocation.Arguments));
                if (expected == null)
                    throw new ExpectationViolationException("Unexpected call: " + new Expectation { Method = invocation.Method.Name, Arguments = invocation.Arguments });
                expected.Happened = true;
                invocation.ReturnValue = expected.ReturnValue;
            }
        }
    }

    class Expectation
    {
        public string Method;
        public object[] Arguments;
        public object ReturnValue;
        public bool Happened;

        public override string ToString()
        {
            return Method + "(" + string.Join(", ", Arguments) + ")";
        }
    }

    public static class Expect
    {
        /// <summary>Takes the call just recorded, to say what it returns.</summary>
        public static MethodOptions<T> Call<T>(T ignored)
        {
            return new MethodOptions<T>(MockRepository.LastRecorded);
        }
    }

    public class MethodOptions<T>
    {
        readonly Expectation expectation;
        internal MethodOptions(Expectation expectation) { this.expectation = expectation; }

        public MethodOptions<T> Return(T value)
        {
            expectation.ReturnValue = value;
            return this;
        }
    }
}
