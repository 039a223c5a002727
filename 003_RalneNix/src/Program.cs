/*
 * Prints values of several types, each passed as dynamic, with their text and runtime type, then
 * waits for a line of input.
 */
using System;

namespace RalneNix
{
    class Program
    {
        static void Main(string[] args)
        {
            Write(123);
            Write(0.123);
            Write(1234567890.1234567890M);
            Write(false);
            Write('X');
            Write("abc");
            Write(new object());
            Console.ReadLine();
        }

        static void Write(dynamic x)
        {
            // GetType reports the actual runtime type, so the decimal argument prints as
            // System.Decimal.
            Console.WriteLine("{0} / {1}", x.ToString(), x.GetType());
        }
    }
}
