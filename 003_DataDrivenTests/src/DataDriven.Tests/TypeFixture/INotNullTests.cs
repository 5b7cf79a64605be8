/*
 * Runs the single test once per provider, handing it a TypeA, TypeB or TypeC instance, and asserts
 * that no value the instance enumerates is null.
 */
using System;
using MbUnit.Framework;

namespace DataDriven.Tests.TypeFixture
{
    [TypeFixture(typeof(INotNull), 
		"Tests the INotNull interface.")]
    public class INotNullTests // Name of class must be unique
    {
        [Provider(typeof(TypeA))]
        public TypeA ProvideTypeA()
        {
            // Each provider logs its call, so the output shows which type fed each run.
            Console.WriteLine("Called ProvideTypeA");
            return new TypeA();
        }

        [Provider(typeof(TypeB))]
        public TypeB ProvideTypeB()
        {
            Console.WriteLine("Called ProvideTypeB");
            return new TypeB();
        }

        [Provider(typeof(TypeC))]
        public TypeC ProvideTypeC()
        {
            Console.WriteLine("Called ProvideTypeC");
            return new TypeC();
        }

        [Test()]
        public void TestINotNullValuesNotNull(INotNull instance)
        {
            // prints the name of the type being tested
            Console.WriteLine(instance.ToString());

            // For TypeB this checks four boxed integers, 1 through 4; the first null stops the run
            // there.
            foreach (object o in instance.GetNotNullValues())
                Assert.IsNotNull(o, "Instance: {0}.  Object was null: {1}", instance, o);
        }
    }
}
