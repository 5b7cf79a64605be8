// Stand-in for MbUnit 2.4's framework (MbUnit.Framework, MbUnit.Core.Exceptions): only the members
// that this repository's fixtures use. The runner in Runner.cs gives the attributes their meaning.
using System;
using System.Collections.Generic;
using MbUnit.Core.Exceptions;

namespace MbUnit.Core.Exceptions
{
    public class AssertionException : Exception
    {
        public AssertionException(string message) : base(message) { }
    }

    public class NotEqualAssertionException : AssertionException
    {
        public NotEqualAssertionException(object expected, object actual, string message)
            : base(string.Format("Expected <{0}> but was <{1}>. {2}", expected, actual, message)) { }
    }
}

namespace MbUnit.Framework
{
    [AttributeUsage(AttributeTargets.Class)] public class TestFixtureAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class DataFixtureAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class TestSuiteFixtureAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class TestAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class SetUpAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class TearDownAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class RollBackAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class RollBack2Attribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class CombinatorialTestAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class TestSuiteAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class ExpectedExceptionAttribute : Attribute
    {
        public ExpectedExceptionAttribute(Type exceptionType) { ExceptionType = exceptionType; }
        public Type ExceptionType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ResourceXmlDataProviderAttribute : Attribute
    {
        public ResourceXmlDataProviderAttribute(Type type, string resourceName, string xpath)
        {
            Type = type;
            ResourceName = resourceName;
            XPath = xpath;
        }

        public Type Type { get; private set; }
        public string ResourceName { get; private set; }
        public string XPath { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ForEachTestAttribute : Attribute
    {
        public ForEachTestAttribute(string xpath) { XPath = xpath; }
        public string XPath { get; private set; }
        public Type DataType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TypeFixtureAttribute : Attribute
    {
        /// <summary>
        /// This stub drops the tested type and the description. MbUnit's attribute keeps the tested
        /// type, but here only the attribute's presence counts.
        /// </summary>
        public TypeFixtureAttribute(Type testedType, string description) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ProviderAttribute : Attribute
    {
        public ProviderAttribute(Type providedType) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class FactoryAttribute : Attribute
    {
        public FactoryAttribute(Type factoredType) { }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public class UsingFactoriesAttribute : Attribute
    {
        public UsingFactoriesAttribute(string memberNames) { MemberNames = memberNames; }
        public string MemberNames { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SqlRestoreInfoAttribute : Attribute
    {
        public SqlRestoreInfoAttribute(string connectionString, string databaseName, string backupFile)
        {
            ConnectionString = connectionString;
            DatabaseName = databaseName;
            BackupFile = backupFile;
        }

        public string ConnectionString { get; private set; }
        public string DatabaseName { get; private set; }
        public string BackupFile { get; private set; }
    }

    public enum TestSchedule { BeforeTest, AfterTest }

    [AttributeUsage(AttributeTargets.Method)]
    public class RestoreDatabaseAttribute : Attribute
    {
        public RestoreDatabaseAttribute(TestSchedule schedule) { Schedule = schedule; }
        public TestSchedule Schedule { get; private set; }
    }

    public class RestoreDatabaseFirstAttribute : RestoreDatabaseAttribute
    {
        public RestoreDatabaseFirstAttribute() : base(TestSchedule.BeforeTest) { }
    }

    public static class Assert
    {
        public static void AreEqual(object expected, object actual)
        {
            AreEqual(expected, actual, "");
        }

        public static void AreEqual(object expected, object actual, string format, params object[] args)
        {
            if (!Equals(expected, actual))
                throw new NotEqualAssertionException(expected, actual, string.Format(format, args));
        }

        public static void IsNotNull(object value)
        {
            IsNotNull(value, "");
        }

        public static void IsNotNull(object value, string format, params object[] args)
        {
            IsTrue(value != null, "Value is null. " + format, args);
        }

        public static void IsTrue(bool condition)
        {
            IsTrue(condition, "Condition is false.");
        }

        public static void IsFalse(bool condition)
        {
            IsTrue(!condition, "Condition is true.");
        }

        public static void Between(int value, int minimum, int maximum)
        {
            IsTrue(minimum <= value && value <= maximum, "{0} is not between {1} and {2}.", value, minimum, maximum);
        }

        public static void GreaterThan(int left, int right)
        {
            IsTrue(left > right, "{0} is not greater than {1}.", left, right);
        }

        internal static void IsTrue(bool condition, string format, params object[] args)
        {
            if (!condition)
                throw new AssertionException(string.Format(format, args));
        }

        internal static void Throws(Type exceptionType, Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (exceptionType.IsInstanceOfType(e))
                    return;
                throw;
            }
            throw new AssertionException(string.Format("Expected {0}, but nothing was thrown.", exceptionType.Name));
        }
    }

    public static class StringAssert
    {
        public static void Contains(string s, string contain)
        {
            Assert.IsTrue(s.Contains(contain), "'{0}' does not contain '{1}'.", s, contain);
        }
    }

    public delegate object TestDelegate(object context);

    public interface ITestCase
    {
        string Name { get; }
        void Run();
    }

    public interface ITestSuite
    {
        string Name { get; }
        IList<ITestCase> TestCases { get; }
    }

    public class TestSuite : ITestSuite
    {
        readonly List<ITestCase> testCases = new List<ITestCase>();

        public TestSuite(string name) { Name = name; }
        public string Name { get; private set; }
        public IList<ITestCase> TestCases { get { return testCases; } }

        public void Add(ITestCase testCase)
        {
            testCases.Add(testCase);
        }

        public ITestCase Add(string name, TestDelegate test, params object[] parameters)
        {
            var testCase = MbUnit.Framework.TestCases.Case(name, test, parameters);
            Add(testCase);
            return testCase;
        }
    }

    public static class TestCases
    {
        class TestCase : ITestCase
        {
            public string Name { get; set; }
            public Action Body;
            public void Run() { Body(); }
        }

        public static ITestCase Case(string name, TestDelegate test, params object[] parameters)
        {
            return new TestCase { Name = name, Body = () => test(parameters.Length == 1 ? parameters[0] : parameters) };
        }

        public static ITestCase ExpectedException(ITestCase testCase, Type exceptionType)
        {
            return new TestCase { Name = testCase.Name, Body = () => Assert.Throws(exceptionType, testCase.Run) };
        }
    }
}
