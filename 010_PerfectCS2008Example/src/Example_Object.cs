using System;

namespace PerfectCS2008.Example
{
    public class Example_Object
    {
        /// <summary>
        /// The object that is the root of the type hierarchy.
        /// </summary>
        /// <remarks>
        /// Supports all classes in the .NET Framework class hierarchy and provides low-level services to derived classes.
        /// This is the ultimate base class of all classes in the .NET Framework; it is the root of the type hierarchy.
        /// </remarks>
        public void Test()
        {
            // ToString on a plain object returns its type's full name.
            Object obj1 = new Object();
            Console.WriteLine("①object：" + obj1.ToString());
            // Nested classes print with a plus sign between outer and inner type names, e.g.
            // "PerfectCS2008.Example.Example_Object+BaseClass".
            Object obj2 = new BaseClass();
            Console.WriteLine("②BaseClass：" + obj2.ToString());
            // The variable is typed as Object, but ToString still reports the runtime type
            // DerivationClass.
            Object obj3 = new DerivationClass();
            Console.WriteLine("③DerivationClass：" + obj3.ToString());
        }

        class BaseClass { }
        class DerivationClass : BaseClass { }
    }
}
