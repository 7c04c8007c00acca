/*
 * Loads conversion rules from an embedded XML resource once, in the static constructor, and hands
 * out a converter for a pair of units. Each units/converter element that has from, to and factor
 * attributes becomes an affine transform converter. Lookup returns a cached rule if one applies;
 * otherwise it asks each active rule to derive a new one.
 */
using PatternBuilder.Converter.Contracts;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System;
using System.Globalization;
using System.Xml;

namespace PatternBuilder.Converter.Factoryes
{
    internal static class ConvertersFactory
    {
        static readonly List<IConverter> cachedConverters;

        static ConvertersFactory()
        {
            cachedConverters = new List<IConverter>();
            Initialize();
        }

        public static IConverter CreateConverter(UnitDescriptior from, UnitDescriptior to)
        {
            IConverter rule;

            // Cached rules are checked first, so a rule derived on an earlier call is reused
            // instead of being created again.
            foreach (IConverter item in cachedConverters)
                if (item.IsRuleApplicable(from, to))
                    return item;

            foreach (IConverter item in cachedConverters.Where(c => c.IsRuleActive))
            {
                rule = item.CreateRule();
                if (rule.IsRuleApplicable(from, to))
                {
                    cachedConverters.Add(rule);
                    return rule;
                }
            }

            // Null means no rule links the two units, and callers turn this into an exception or
            // skip the pair.
            return null;
        }

        static void Initialize()
        {
            cachedConverters.Clear();

            Assembly assembly = Assembly.GetExecutingAssembly();
            XmlDocument xmldoc = new XmlDocument();
            StreamReader sr;
            XmlNodeList xmlnode;

            using (sr = new StreamReader(assembly.GetManifestResourceStream("PatternBuilder.Converter.Resources.UnitConversion.xml")))
                xmldoc.LoadXml(sr.ReadToEnd() ?? string.Empty);

            xmlnode = xmldoc.SelectNodes("units/converter");
            if (xmlnode == null)
                return;

            foreach (XmlNode xn in xmlnode)
            {
                XmlAttribute from = xn.Attributes["from"];
                XmlAttribute to = xn.Attributes["to"];
                XmlAttribute factor = xn.Attributes["factor"];

                if (from != null && to != null && factor != null)
                    cachedConverters.Add(new AffineTransformConverter(int.Parse(from.Value), int.Parse(to.Value), double.Parse(factor.Value, new CultureInfo("en-US"))));
            }
        }
    }
}
