/*
 * Tests for ObjectToXml.GetObjXml, which turns an object into an XML string. The root is named
 * after the object's type, and each public field or property becomes a child element with a type
 * attribute when it has a value. Sample has one member of each kind the serializer handles
 * differently, including a cycle and a property that throws. When a Type is passed instead of an
 * instance, only that type's static members are expected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    public enum Shade { Light, Dark }

    public class Inner
    {
        public int Id = 7;
        public string Label { get; set; } = "in";
    }

    public class Sample
    {
        public string Text = "a&b<c>'d\"";
        public Shade Shade = Shade.Dark;
        public Inner Child = new Inner();
        public List<int> Numbers = new List<int> { 1, 2 };
        public Inner[] Children = { new Inner() };
        public ArrayList Mixed = new ArrayList { "x", 3 };
        public Hashtable Table = new Hashtable { { "k", 5 }, { "n", null } };
        public string Missing = null;
        public double Ratio { get; set; } = 0.5;
        public string NoValue { get { return null; } }
        public Guid Id = Guid.NewGuid();
        public TimeSpan Span = TimeSpan.FromMinutes(2);
        /// <summary>
        /// Set to this in the constructor, so the object graph loops back to the root.
        /// </summary>
        public Sample Self;
        public KeyValuePair<string, int> Pair = new KeyValuePair<string, int>("p", 9);
        public List<string> WithNull = new List<string> { "a", null, "b" };
        /// <summary>
        /// Enumerating this divides 1 by 0 on the second element and throws DivideByZeroException,
        /// and the test expects no Broken element at all.
        /// </summary>
        public IEnumerable<int> Broken { get { return new[] { 1, 0 }.Select(x => 1 / x); } }

        public Sample() { Self = this; }
    }

    public class WithStatics
    {
        public static string Name = "s";
        public static int Count { get { return 3; } }
        public static WithStatics Default = new WithStatics();
        public int Instance = 1;
        public string InstanceProperty { get; set; } = "p";
    }

    public class ObjectToXmlTests
    {
        [Fact]
        public void Object_BecomesXmlOfItsPublicMembers()
        {
            Sample sample = new Sample();
            string xml = ObjectToXml.ObjectToXml.GetObjXml(sample);
            XElement root = XElement.Parse(xml);

            Assert.Equal("Sample", root.Name.LocalName);
            // The raw string is checked because parsing unescapes entities; all five XML special
            // characters must appear escaped.
            Assert.Contains("a&amp;b&lt;c&gt;&apos;d&quot;", xml);
            Assert.Equal("a&b<c>'d\"", root.Element("Text").Value);
            Assert.Equal("String", (string)root.Element("Text").Attribute("type"));
            Assert.Equal("Dark", root.Element("Shade").Value);
            Assert.Equal("Shade", (string)root.Element("Shade").Attribute("type"));
            Assert.Equal("0.5", root.Element("Ratio").Value);
            Assert.Equal("Double", (string)root.Element("Ratio").Attribute("type"));
            Assert.Equal("", root.Element("Missing").Value);
            // A null member still gets an element, but it is empty and has no type attribute.
            Assert.Null(root.Element("Missing").Attribute("type"));
            Assert.Equal("", root.Element("NoValue").Value);
            Assert.Null(root.Element("Broken"));
            Assert.Equal(sample.Id.ToString(), root.Element("Id").Value);
            // Two minutes is 120 seconds times 10,000,000 ticks per second, giving 1,200,000,000;
            // the TimeSpan is expanded into its members rather than written as one string.
            Assert.Equal("1200000000", root.Element("Span").Element("Ticks").Value);
            // Self refers back to the object already being written, and the test expects an empty
            // element rather than another copy of it.
            Assert.Empty(root.Element("Self").Elements());
            Assert.Equal("p", root.Element("Pair").Element("Key").Value);
            Assert.Equal("9", root.Element("Pair").Element("Value").Value);
            // A null list entry still gets its own item element, with empty text.
            Assert.Equal(new[] { "a", "", "b" }, root.Element("WithNull").Elements("item").Select(i => i.Value));

            XElement child = root.Element("Child");
            Assert.Equal("Inner", (string)child.Attribute("type"));
            Assert.Equal("7", child.Element("Id").Value);
            Assert.Equal("in", child.Element("Label").Value);

            // Each int in a generic list sits inside an Int32 element within its item, whereas
            // each Inner in the array holds its members directly in the item.
            Assert.Equal(new[] { "1", "2" }, root.Element("Numbers").Elements("item").Select(i => i.Element("Int32").Value));
            Assert.Equal("7", root.Element("Children").Element("item").Element("Id").Value);
            Assert.Equal(new[] { "x", "3" }, root.Element("Mixed").Elements("item").Select(i => i.Elements().Single().Value));

            // Hashtable order is not fixed, so each entry is found by its key element rather than
            // by position.
            XElement entry = root.Element("Table").Elements("item").Single(i => i.Element("key").Value == "k");
            Assert.Equal("5", entry.Element("values").Value);
            Assert.Equal("Int32", (string)entry.Element("values").Attribute("type"));
            Assert.Equal("", root.Element("Table").Elements("item").Single(i => i.Element("key").Value == "n").Element("values").Value);

            XElement list = XElement.Parse(ObjectToXml.ObjectToXml.GetObjXml(new List<int> { 1 }));
            // The generic type name contains a backtick, which is not allowed in an XML name, so
            // the root name is compared after XmlConvert.DecodeName.
            Assert.Equal("List`1", XmlConvert.DecodeName(list.Name.LocalName));
        }

        [Fact]
        public void Type_BecomesXmlOfItsStaticMembersOnly()
        {
            XElement root = XElement.Parse(ObjectToXml.ObjectToXml.GetObjXml(typeof(WithStatics)));

            Assert.Equal("WithStatics", root.Name.LocalName);
            Assert.Equal("s", root.Element("Name").Value);
            Assert.Equal("3", root.Element("Count").Value);
            Assert.Null(root.Element("Instance"));
            Assert.Null(root.Element("InstanceProperty"));
            // Default is a static instance, and it is expanded with its instance members only, so
            // Instance appears under it and the static Name does not.
            Assert.Equal("1", root.Element("Default").Element("Instance").Value);
            Assert.Null(root.Element("Default").Element("Name"));
        }
    }
}
