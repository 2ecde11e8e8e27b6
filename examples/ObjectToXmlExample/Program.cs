/*
 * Builds one Order whose fields cover a string, an int, an enum, a nested object, a list, a
 * Hashtable and a static field. It prints what ObjectToXml.GetObjXml returns for that instance,
 * then a blank line, then the result for the Order type itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ObjectToXmlExample
{
    public enum Level { Low, High }

    public class Address
    {
        public string City = "Shanghai";
        public int Floor = 3;
    }

    public class Order
    {
        public static string Shop = "WA";
        /// <summary>
        /// Holds each of the five characters that XML markup reserves: ampersand, less-than,
        /// greater-than, double quote and single quote.
        /// </summary>
        public string Note = "Tom & Jerry <\"best\"> 'friends'";
        public int Count = 2;
        public Level Level = Level.High;
        public Address Address = new Address();
        public List<string> Items = new List<string> { "pen", "book" };
        public Hashtable Prices = new Hashtable { { "pen", 1.5 } };
    }

    class Program
    {
        static void Main()
        {
            Console.WriteLine(ObjectToXml.ObjectToXml.GetObjXml(new Order()));
            Console.WriteLine();
            Console.WriteLine(ObjectToXml.ObjectToXml.GetObjXml(typeof(Order)));
        }
    }
}
