// Stand-in for MbUnit's console runner, the host's part: loads each fixture assembly given on the
// command line with its dependencies, runs what it declares and prints each result.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Transactions;
using System.Xml;
using System.Xml.Serialization;
using MbUnit.Framework;

namespace MbUnit.Runner
{
    public class Program
    {
        int passed, failed;

        /// <summary>
        /// Every argument is taken as the path of a fixture assembly. There are no switches, unlike
        /// MbUnit's console runner, which also accepts options such as the report type and folder.
        /// </summary>
        public static int Main(string[] args)
        {
            var program = new Program();
            foreach (var fullPath in args.Select(Path.GetFullPath).ToList())
            {
                var resolver = new AssemblyDependencyResolver(fullPath);
                AssemblyLoadContext.Default.Resolving += (context, name) =>
                {
                    var resolved = resolver.ResolveAssemblyToPath(name);
                    return resolved == null ? null : context.LoadFromAssemblyPath(resolved);
                };
                var assembly = AssemblyLoadContext.Default.LoadFromAssemblyPath(fullPath);
                Directory.SetCurrentDirectory(Path.GetDirectoryName(fullPath));
                foreach (var type in assembly.GetTypes())
                    program.RunFixture(type);
            }
            Console.WriteLine("{0} passed, {1} failed", program.passed, program.failed);
            return program.failed == 0 ? 0 : 1;
        }

        void RunFixture(Type type)
        {
            if (!type.IsDefined(typeof(TestFixtureAttribute)) && !type.IsDefined(typeof(DataFixtureAttribute)) &&
                !type.IsDefined(typeof(TypeFixtureAttribute)) && !type.IsDefined(typeof(TestSuiteFixtureAttribute)))
                return;

            var fixture = Activator.CreateInstance(type);
            foreach (var method in type.GetMethods())
            {
                try
                {
                    if (method.IsDefined(typeof(TestSuiteAttribute)))
                    {
                        var suite = (ITestSuite)method.Invoke(fixture, null);
                        foreach (var testCase in suite.TestCases)
                            Report(suite.Name + "." + testCase.Name, testCase.Run);
                        continue;
                    }
                    foreach (var arguments in ArgumentsFor(fixture, method).ToList())
                    {
                        var name = type.Name + "." + method.Name +
                            (arguments.Length == 0 ? "" : "(" + string.Join(", ", arguments.Select(Describe)) + ")");
                        Report(name, () => RunTest(fixture, method, arguments));
                    }
                }
                catch (Exception e)
                {
                    Fail(type.Name + "." + method.Name, e);
                }
            }
        }

        static IEnumerable<object[]> ArgumentsFor(object fixture, MethodInfo method)
        {
            var type = fixture.GetType();
            if (method.IsDefined(typeof(TestAttribute)))
            {
                if (!type.IsDefined(typeof(TypeFixtureAttribute)))
                    return new[] { new object[0] };
                return MethodsWith<ProviderAttribute>(type).Select(provider => new[] { provider.Invoke(fixture, null) });
            }
            if (method.IsDefined(typeof(CombinatorialTestAttribute)))
            {
                IEnumerable<object[]> combinations = new[] { new object[0] };
                foreach (var parameter in method.GetParameters())
                {
                    var factory = type.GetMethod(parameter.GetCustomAttribute<UsingFactoriesAttribute>().MemberNames);
                    var items = ((System.Collections.IEnumerable)factory.Invoke(fixture, null)).Cast<object>().ToList();
                    combinations = combinations.SelectMany(combination => items.Select(item => combination.Concat(new[] { item }).ToArray())).ToList();
                }
                return combinations;
            }
            var forEach = method.GetCustomAttribute<ForEachTestAttribute>();
            if (forEach == null)
                return new object[0][];

            var provider = type.GetCustomAttribute<ResourceXmlDataProviderAttribute>();
            var document = new XmlDocument();
            using (var stream = provider.Type.Assembly.GetManifestResourceStream(provider.ResourceName))
            {
                if (stream == null)
                    throw new FileNotFoundException("No embedded resource " + provider.ResourceName);
                document.Load(stream);
            }
            var arguments = new List<object[]>();
            foreach (XmlNode data in document.SelectNodes(provider.XPath))
                foreach (XmlNode node in data.SelectNodes(forEach.XPath))
                    arguments.Add(new[] { forEach.DataType == null ? node : new XmlSerializer(forEach.DataType).Deserialize(new XmlNodeReader(node)) });
            return arguments;
        }

        static void RunTest(object fixture, MethodInfo test, object[] arguments)
        {
            // Both attributes get the same System.Transactions scope here. In MbUnit, RollBack
            // uses an Enterprise Services transaction and only RollBack2 uses System.Transactions.
            var rollBack = test.IsDefined(typeof(RollBackAttribute)) || test.IsDefined(typeof(RollBack2Attribute));
            using (rollBack ? new TransactionScope(TransactionScopeOption.RequiresNew) : null)
            {
                RestoreDatabase(fixture, test, TestSchedule.BeforeTest);
                Invoke<SetUpAttribute>(fixture);
                try
                {
                    var expected = test.GetCustomAttribute<ExpectedExceptionAttribute>();
                    if (expected == null)
                        Invoke(test, fixture, arguments);
                    else
                        Assert.Throws(expected.ExceptionType, () => Invoke(test, fixture, arguments));
                }
                finally
                {
                    Invoke<TearDownAttribute>(fixture);
                    RestoreDatabase(fixture, test, TestSchedule.AfterTest);
                }
            }
        }

        static void RestoreDatabase(object fixture, MethodInfo test, TestSchedule schedule)
        {
            var info = fixture.GetType().GetCustomAttribute<SqlRestoreInfoAttribute>();
            if (info == null || !test.GetCustomAttributes<RestoreDatabaseAttribute>().Any(restore => restore.Schedule == schedule))
                return;

            using (var connection = new SqlConnection(info.ConnectionString))
            {
                connection.Open();
                var sql = string.Format("RESTORE DATABASE [{0}] FROM DISK = '{1}' WITH REPLACE", info.DatabaseName, info.BackupFile);
                new SqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        static IEnumerable<MethodInfo> MethodsWith<T>(Type type) where T : Attribute
        {
            return type.GetMethods().Where(method => method.IsDefined(typeof(T)));
        }

        static void Invoke<T>(object fixture) where T : Attribute
        {
            foreach (var method in MethodsWith<T>(fixture.GetType()))
                Invoke(method, fixture, null);
        }

        static void Invoke(MethodInfo method, object fixture, object[] arguments)
        {
            try
            {
                method.Invoke(fixture, arguments);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        static string Describe(object argument)
        {
            var node = argument as XmlNode;
            return node == null ? Convert.ToString(argument) : node.OuterXml;
        }

        void Report(string name, Action test)
        {
            try
            {
                test();
                passed++;
                Console.WriteLine("passed {0}", name);
            }
            catch (Exception e)
            {
                Fail(name, e);
            }
        }

        void Fail(string name, Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            failed++;
            Console.WriteLine("failed {0}: {1}: {2}", name, e.GetType().Name, e.GetBaseException().Message);
        }
    }
}
