/*
 * Lists the link styles a script link can name, each carrying Description text; TopicFilterByStyle
 * maps every value to a predicate deciding which topics fit.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Xml.XPath;
using System.Xml.Xsl;

using C1.D2H.Sandcastle.Xml;
using C1.D2H.Sandcastle.Xml.Transforms;

using Microsoft.Ddue.Tools;

namespace C1.D2H.Sandcastle.Script
{
    /// <summary>
    /// A new value needs an entry in TopicFilterByStyle's table, otherwise links with that style
    /// leave the buffer unfiltered.
    /// </summary>
    internal enum ScriptStyles
    {
        [Description("Link Namespace")]
        Namespace,
        [Description("Link Class")]
        Class,
        [Description("Link Interface")]
        Interface,
        [Description("Link Structure")]
        Structure,
        [Description("Link Delegate")]
        Delegate,
        [Description("Link Enumeration")]
        Enumeration,
        [Description("Link Method")]
        Method,
        [Description("Link Constructor")]
        Constructor,
        [Description("Link Operator")]
        Operator,
        [Description("Link Field")]
        Field,
        [Description("Link Property")]
        Property,
        [Description("Link Event")]
        Event,
    }
}
