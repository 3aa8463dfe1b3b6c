using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using C1.D2H.XmlSource;
using C1.D2H.XmlSource.Utils;
using C1.D2H.Sandcastle.Components;
using C1.D2H.Sandcastle.DataFiles;

namespace C1.D2H.Sandcastle.Generation
{
    /// <summary>
    /// Settings are plain read/write properties with no validation; WorkDirectory must be set
    /// before any Make* call, because every output path is built with Path.Combine on it, and that
    /// throws on null.
    /// </summary>
    public class ScriptsGenerator
    {
        #region Private fields

        /// <summary>
        /// Documented assemblies: quoted on the MRefBuilder command line, their CommentFile values
        /// indexed, and for XAML listed in xamlSyntax.config; null is allowed and skips all three.
        /// </summary>
        private AssemblyEntry[] _assemblies;
        /// <summary>
        /// Referenced assemblies: passed as /dep arguments, reflected on their own into
        /// reflectionDep.org when XAML syntax is on, and their sibling .xml files indexed when they
        /// exist; null is allowed.
        /// </summary>
        private AssemblyEntry[] _dependencies;
        /// <summary>
        /// Handed to ApiFilterBuilder when MRefBuilder.config is written; when it yields no filter
        /// element, the config gets none.
        /// </summary>
        private ApiFilter[] _apiFilters;
        private string _workDirectory;
        private bool _includeInternal;
        private LanguageSyntax _languageSyntax;
        private SdkLinkTypes _sdkLinkTypes;
        /// <summary>
        /// Framework v2_0 is used until set; it drives the MRefBuilder platform path and version,
        /// the base comments index folder and any extra comment folders.
        /// </summary>
        private FrameworkVersion _frameworkVersion = FrameworkVersion.v2_0;
        private PresentationStyle _presentationStyle;
        private SharedContentAdapter _sharedAdapter;
        /// <summary>
        /// Help20 is the default; Help3 switches on copied transforms, relative resource paths in
        /// shared content, Id link targets, the MHS component and a kept XML declaration on saved
        /// pages.
        /// </summary>
        private OutputType _outputType = OutputType.Help20;
        /// <summary>
        /// These four defaults reach the MHS component's data element only for attributes the
        /// template does not already carry.
        /// </summary>
        private bool _selfBranded = true;
        private string _topicVersion = "100";
        private string _tocParent = "-1";
        private string _tocParentVersion = "100";
        /// <summary>
        /// When empty or naming a file that does not exist, FullTocFilePath falls back to toc.xml
        /// in the work directory.
        /// </summary>
        private string _fullTocFilePath = string.Empty;
        /// <summary>
        /// Paired with WorkDirectory to compute the relative prefix used for Help3 resource paths
        /// and the post-transform rootPath.
        /// </summary>
        private string _rootDirectory = string.Empty;
        /// <summary>
        /// Its Enabled flag decides whether the code block and post-transform components are
        /// configured or removed from the BuildAssembler config.
        /// </summary>
        private ExternalComponentsConfig _externalComponentsConfig;

        #endregion // Private fields
        
        #region Constructors

        public ScriptsGenerator()
        {
            // The adapter keeps a back reference, so it reads output type, presentation style and
            // directories when the config is built, not when it is created.
            _sharedAdapter = new SharedContentAdapter(this);
        }

        #endregion // Constructors

        #region IO

        /// <summary>
        /// File and folder names shared by the script writers and the path properties; the %DXROOT%
        /// parts are written into the batch files as they stand, so cmd expands them at run time.
        /// </summary>
        internal class IO
        {
            public const string Reflection_xml = "reflection.xml";
            public const string Reflection_org = "reflection.org";
            public const string ReflectionDep_xml = "reflectionDep.xml";
            public const string ReflectionDep_org = "reflectionDep.org";
            public const string Manifest_xml = "manifest.xml";
            public const string Toc_xml = "toc.xml";
            public const string ProductionTransformsFolder = @"%DXROOT%\ProductionTransforms\";
            public const string ProductionToolsFolder = @"%DXROOT%\ProductionTools";
            public const string MRefBuilder = "MRefBuilder.exe";
            public const string BuildAssembler = "BuildAssembler.exe";
            public const string TransformCommentsExtension = ".xmlt";
            public const string BuildSandcastleConfig = "build_sandcastle.config";
            public const string PreBuildSandcastleConfig = "prebuild_sandcastle.config";
            public const string TopicFootersFile = "topicFooters.xml";
        }

        #endregion // IO

        #region Private helpers

        private static class Xml
        {
            /// <summary>
            /// Removes only element children; text, comment and whitespace nodes stay in place.
            /// </summary>
            public static void ClearChildElements(XmlElement element)
            {
                // Walks from the end because each removal shifts the indexes of later children; a
                // forward loop would skip every node that follows a removed one.
                for (int i = element.ChildNodes.Count - 1; i >= 0; --i)
                {
                    XmlElement childElement = element.ChildNodes[i] as XmlElement;
                    if (childElement != null)
                    {
                        element.RemoveChild(childElement);
                    }
                }
            }
        }

        /// <summary>
        /// Opens every batch file: PATH is set to the ProductionTools folder so the bare
        /// MRefBuilder.exe, XslTransform.exe and BuildAssembler.exe names in the following commands
        /// resolve.
        /// </summary>
        private static string SetPathString
        {
            get { return @"set PATH=%DXROOT%\ProductionTools;" + Environment.NewLine; }
        }

        /// <summary>
        /// Maps a presentation style to its folder, transforms and XSL arguments; any style other
        /// than Prototype uses the VS doc model, friendly file names and createvstoc.xsl.
        /// </summary>
        private static class PresentationStyleAdapter
        {
            public const string PresentationsFolder = @"%DXROOT%\Presentation";

            /// <summary>
            /// The name also forms the config template name in BuildSandcastleConfig, e.g. Hana
            /// gives hana.sandcastle.config and VS2005 gives vs2005.sandcastle.config.
            /// </summary>
            public static string GetPresentationName(PresentationStyle style)
            {
                switch(style)
                {
                    case PresentationStyle.VS2005:
                        return "vs2005";
                    case PresentationStyle.Prototype:
                        return "Prototype";
                    case PresentationStyle.Hana:
                        return "hana";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// E.g. VS2005 gives %DXROOT%\Presentation\vs2005, which in turn anchors the skeleton,
            /// main transform, content files and copyOutput.bat paths.
            /// </summary>
            public static string GetPresentationFolder(PresentationStyle style)
            {
                string presentation = GetPresentationName(style);
                return Path.Combine(PresentationsFolder, presentation);
            }

            /// <summary>
            /// First stylesheet applied to reflection.org in the prebuild script; only Prototype
            /// uses its own doc model transform.
            /// </summary>
            public static string GetFirstXslFileName(PresentationStyle style)
            {
                string folder = @"%DXROOT%\ProductionTransforms\";
                switch (style)
                {
                    case PresentationStyle.Prototype:
                        return Path.Combine(folder, "ApplyPrototypeDocModel.xsl");
                    default:
                        return Path.Combine(folder, "ApplyVSDocModel.xsl");
                }
            }

            /// <summary>
            /// Second stylesheet in the same XslTransform call; Prototype gets GUID based file
            /// names, every other style friendly ones.
            /// </summary>
            public static string GetSecondXslFileName(PresentationStyle style)
            {
                string folder = @"%DXROOT%\ProductionTransforms\";
                switch (style)
                {
                    case PresentationStyle.Prototype:
                        return Path.Combine(folder, "AddGuidFilenames.xsl");
                    default:
                        return Path.Combine(folder, "AddFriendlyFilenames.xsl");
                }
            }

            /// <summary>
            /// Values appended as /arg options to the reflection transforms; Prototype and
            /// unmatched styles get null, which both callers check before looping.
            /// </summary>
            public static string[] GetXslArguments(PresentationStyle style)
            {
                switch (style)
                {
                    case PresentationStyle.VS2005:
                        return new string[]
                        {
                            "IncludeAllMembersTopic=true",
                            "IncludeInheritedOverloadTopics=true"
                        };
                    case PresentationStyle.Hana:
                        return new string[]
                        {
                            "IncludeAllMembersTopic=false",
                            "IncludeInheritedOverloadTopics=true"
                        };
                    default:
                        return null;
                }
            }

            /// <summary>
            /// Returns a bare file name; GetTocScript prefixes it with the ProductionTransforms
            /// folder.
            /// </summary>
            public static string GetTocXslFileName(PresentationStyle style)
            {
                switch (style)
                {
                    case PresentationStyle.Prototype:
                        return "createPrototypetoc.xsl";
                    default:
                        return "createvstoc.xsl";
                }
            }

            /// <summary>
            /// E.g. Hana gives %DXROOT%\Presentation\hana\transforms\skeleton.xml, which becomes
            /// the Skeleton component's data file.
            /// </summary>
            public static string GetSkeletonFile(PresentationStyle style)
            {
                string presentationFolder = GetPresentationFolder(style);
                return Path.Combine(presentationFolder, @"transforms\skeleton.xml");
            }

            /// <summary>
            /// Main topic transform of the style; for Help3 output TransformsAdapter swaps it for
            /// an edited copy in the work directory.
            /// </summary>
            public static string GetLanguageTransform(PresentationStyle style)
            {
                string presentationFolder = GetPresentationFolder(style);
                return Path.Combine(presentationFolder, @"transforms\main_sandcastle.xsl");
            }
        }

        /// <summary>
        /// Rewrites the syntax generator list and the transform's language list of a BuildAssembler
        /// config so they match the selected LanguageSyntax flags.
        /// </summary>
        private static class LanguageAdapter
        {
            private const string XamlSyntaxConfig = "xamlSyntax.config";
            private const string XamlFilterTag = "<filter files=\"{0}\"/>";
            /// <summary>
            /// Both the Language component's generators element and the Transform component's
            /// languages argument must exist in the template, since they are dereferenced without
            /// checks.
            /// </summary>
            public static void SetLanguageSyntax(XmlDocument xmlDoc, LanguageSyntax languageSyntax, AssemblyEntry[] assemblies, string workDirectory)
            {
                XmlElement generators = xmlDoc.SelectSingleNode("//component[@D2HTag='Language']/generators") as XmlElement;
                XmlElement languagesNode = generators.OwnerDocument.SelectSingleNode("//component[@D2HTag='Transform']/transform/argument[@key='languages']") as XmlElement;

                // Clearing first means the template's own languages are replaced, not extended, by
                // the selection.
                Xml.ClearChildElements(generators);
                Xml.ClearChildElements(languagesNode);

                // Stays unexpanded in the config, so %DXROOT% is resolved when BuildAssembler
                // reads it.
                const string syntaxComponentsFile = @"%DXROOT%\ProductionTools\SyntaxComponents.dll";

                // Each enum value that Common.GetEnumFlag reports as set in the selection gets one
                // generator and one language element, in enum order.
                foreach (LanguageSyntax item in Enum.GetValues(typeof(LanguageSyntax)))
                {
                    if (Common.GetEnumFlag(languageSyntax, item))
                    {
                        // Created before the switch so the XAML case can attach filter children to
                        // it before the common attributes are set.
                        XmlElement generatorElement = generators.OwnerDocument.CreateElement("generator");
                        string typeName = null;
                        string[] extentions = null;
                        switch (item)
                        {
                            case LanguageSyntax.CSharp:
                                typeName = "Microsoft.Ddue.Tools.CSharpDeclarationSyntaxGenerator";
                                extentions = new string[] { "CSharp", "cs" };
                                break;
                            case LanguageSyntax.VisualBasic:
                                typeName = "Microsoft.Ddue.Tools.VisualBasicDeclarationSyntaxGenerator";
                                extentions = new string[] { "VisualBasic", "vb" };
                                break;
                            case LanguageSyntax.CPlusPlus:
                                typeName = "Microsoft.Ddue.Tools.CPlusPlusDeclarationSyntaxGenerator";
                                extentions = new string[] { "ManagedCPlusPlus", "cpp" };
                                break;
                            case LanguageSyntax.JSharp:
                                typeName = "Microsoft.Ddue.Tools.JSharpDeclarationSyntaxGenerator";
                                extentions = new string[] { "JSharp", "cs" };
                                break;
                            case LanguageSyntax.JScript:
                                typeName = "Microsoft.Ddue.Tools.JScriptDeclarationSyntaxGenerator";
                                extentions = new string[] { "JScript", "cs" };
                                break;
                            case LanguageSyntax.JavaScript:
                                typeName = "Microsoft.Ddue.Tools.ScriptSharpDeclarationSyntaxGenerator";
                                extentions = new string[] { "JavaScript", "cs" };
                                break;
                            case LanguageSyntax.Xaml:
                                typeName = "Microsoft.Ddue.Tools.XamlUsageSyntaxGenerator";
                                extentions = new string[] { "XAML", "xml" };
                                // First filter points at the shared XAML syntax configuration
                                // under the presentation folder.
                                XmlDocumentFragment fragment = xmlDoc.CreateDocumentFragment();
                                fragment.InnerXml = string.Format(XamlFilterTag, @"%DXROOT%\Presentation\Shared\configuration\xamlSyntax.config");
                                
                                generatorElement.AppendChild(fragment);
                                // The per-project XAML configuration is only built when there are
                                // documented assemblies to list.
                                if (assemblies != null && assemblies.Length > 0)
                                {
                                    XmlDocument doc = new XmlDocument();
                                    doc.InnerXml = "<xamlConfiguration><xamlAssemblies/></xamlConfiguration>";
                                    XmlElement assembliesElement = doc.SelectSingleNode("//xamlAssemblies") as XmlElement;
                                    int counter = 0;
                                    // Requires reflection.org from the generate step to exist in
                                    // the work directory; XmlDocument.Load throws otherwise.
                                    string reflectionPath = Path.Combine(workDirectory, IO.Reflection_org);
                                    XmlDocument reflection = new XmlDocument();
                                    reflection.Load(reflectionPath);
                                    foreach (AssemblyEntry assembly in assemblies)
                                    {
                                        // Empty assembly entries are left out of the list and do
                                        // not count toward writing the file.
                                        if (!assembly.IsEmptyAssembly)
                                        {
                                            counter++;
                                            string assName = assembly.AssemblyName;
                                            // Path based entries are listed by file name without
                                            // extension, e.g. C:\bin\My.Controls.dll gives
                                            // My.Controls, which is the name looked up in
                                            // reflection.org.
                                            if (assembly.LocationType == AssemblyLocationType.Path)
                                            {
                                                assName = Path.GetFileNameWithoutExtension(assembly.AssemblyFile);
                                            }
                                            XmlElement assElement = doc.CreateElement("assembly");
                                            assElement.SetAttribute("name", assName);
                                            // Collects the argument values of the
                                            // XmlnsDefinitionAttribute applied to this assembly in
                                            // reflection.org; the code expects the XML namespace
                                            // URI first and the CLR namespace second.
                                            XmlNodeList list = reflection.SelectNodes(string.Format("//reflection/assemblies/assembly[@name='{0}']/attributes/attribute/type[@api=\"T:System.Windows.Markup.XmlnsDefinitionAttribute\"]/../argument/value", assName));
                                            // Exactly two values are needed; with none, or with
                                            // several such attributes giving four or more values,
                                            // the assembly element is written without an xmlns
                                            // child.
                                            if (list != null && list.Count == 2)
                                            {
                                                XmlElement uriElement = doc.CreateElement("xmlns");
                                                uriElement.SetAttribute("uri", list[0].InnerText);
                                                XmlElement clrNamespace = doc.CreateElement("clrNamespace");
                                                clrNamespace.SetAttribute("name", list[1].InnerText);
                                                uriElement.AppendChild(clrNamespace);
                                                assElement.AppendChild(uriElement);
                                            }
                                            assembliesElement.AppendChild(assElement);
                                        }
                                    }
                                    // The file is written and referenced only when at least one
                                    // non-empty assembly was listed.
                                    if (counter > 0)
                                    {
                                        doc.Save(Path.Combine(workDirectory, XamlSyntaxConfig));
                                        fragment = xmlDoc.CreateDocumentFragment();
                                        // This second filter names xamlSyntax.config by bare file
                                        // name, matching the file just saved in the work
                                        // directory.
                                        fragment.InnerXml = string.Format(XamlFilterTag, XamlSyntaxConfig);
                                        generatorElement.AppendChild(fragment);
                                    }
                                }
                                break;
                            case LanguageSyntax.AspNet:
                                typeName = "Microsoft.Ddue.Tools.AspNetSyntaxGenerator";
                                extentions = new string[] { "AspNet", "html" };
                                break;
                            default:
                                break;
                        }
                        // Every generator is loaded from the SyntaxComponents.dll path above; only
                        // the type name differs per language.
                        generatorElement.SetAttribute("type", typeName);
                        generatorElement.SetAttribute("assembly", syntaxComponentsFile);
                        generators.AppendChild(generatorElement);

                        // The first array entry becomes label and name, the second the style, e.g.
                        // CSharp gives label="CSharp" name="CSharp" style="cs".
                        XmlElement languageElement = languagesNode.OwnerDocument.CreateElement("language");
                        languageElement.SetAttribute("label", extentions[0]);
                        languageElement.SetAttribute("name", extentions[0]);
                        languageElement.SetAttribute("style", extentions[1]);
                        languagesNode.AppendChild(languageElement);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the SDK link setting to the base link targets type; Help3 output later replaces any
        /// non-None value with Id.
        /// </summary>
        private static class SdkLinksAdapter
        {
            public static string GetLinkType(SdkLinkTypes sdkLinkType)
            {
                switch (sdkLinkType)
                {
                    case SdkLinkTypes.None:
                        return "none";
                    case SdkLinkTypes.Local:
                        return "local";
                    case SdkLinkTypes.Index:
                        return "index";
                    case SdkLinkTypes.Msdn:
                        return "msdn";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// For Help3 output, copies the style's main transform, and its utilities_reference.xsl
        /// include, into the work directory with every include and import href made absolute.
        /// </summary>
        private class TransformsAdapter
        {
            private const string Href = "href";
            private const string XslNamespacePrefix = "xsl";
            private const string XslNamespaceUri = "http://www.w3.org/1999/XSL/Transform";
            private const string IncludeImportQuery = "//xsl:include | //xsl:import";
            private ScriptsGenerator _scriptsGenerator;


            public TransformsAdapter(ScriptsGenerator scriptsGenerator)
            {
                _scriptsGenerator = scriptsGenerator;
            }

            /// <summary>
            /// Only Help3 output gets a rewritten copy; other output types return the unexpanded
            /// presentation path as is.
            /// </summary>
            public string GetTransormsFile(PresentationStyle style)
            {
                string path = PresentationStyleAdapter.GetLanguageTransform(style);
                if (_scriptsGenerator.OutputType == OutputType.Help3)
                {
                    path = CorrectTransformsFile(path);
                }
                return path;
            }

            /// <summary>
            /// Relative hrefs would break once the file moves to the work directory, so each is
            /// resolved against the original folder before the copy is saved.
            /// </summary>
            private string CorrectTransformsFile(string path)
            {
                string fullPath = Environment.ExpandEnvironmentVariables(path);
                // A missing source leaves the original, unexpanded path in place and writes
                // nothing.
                if (!File.Exists(fullPath))
                {
                    return path;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(fullPath);
                XmlNamespaceManager nsMan = new XmlNamespaceManager(xmlDoc.NameTable);
                nsMan.AddNamespace(XslNamespacePrefix, XslNamespaceUri);

                string folder = Path.GetDirectoryName(fullPath);
                // Matches both xsl:include and xsl:import anywhere in the stylesheet, through the
                // xsl prefix bound just above.
                XmlNodeList nodes = xmlDoc.SelectNodes(IncludeImportQuery, nsMan);
                //<xsl:include href="shared/main_stylesheet.xsl" />
                foreach (XmlElement element in nodes)
                {
                    string hrefAttr = element.GetAttribute(Href);
                    // E.g. shared/main_stylesheet.xsl in a transforms folder of the expanded
                    // DXROOT becomes that folder path joined with shared/main_stylesheet.xsl.
                    string newValue = Path.Combine(folder, hrefAttr);
                    // Only an href that is exactly utilities_reference.xsl gets the deeper
                    // rewrite; that file must exist, since CorrectUtilsFile loads it.
                    if (hrefAttr == "utilities_reference.xsl")
                    {
                        element.SetAttribute(Href, CorrectUtilsFile(newValue));
                    }
                    else
                    {
                        element.SetAttribute(Href, newValue);
                    }
                }

                // The copy keeps the source file name and replaces any earlier file of that name
                // in the work directory.
                path = Path.Combine(_scriptsGenerator.WorkDirectory, Path.GetFileName(fullPath));
                xmlDoc.Save(path);

                return path;
            }

            /// <summary>
            /// Makes the includes of the utilities stylesheet absolute in the same way, redirects
            /// its stylesheet link, and saves the copy into the work directory, returning the new
            /// path.
            /// </summary>
            private string CorrectUtilsFile(string path)
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(path);
                XmlNamespaceManager nsMan = new XmlNamespaceManager(xmlDoc.NameTable);
                nsMan.AddNamespace(XslNamespacePrefix, XslNamespaceUri);
                
                string folder = Path.GetDirectoryName(path);
                XmlNodeList nodes = xmlDoc.SelectNodes(IncludeImportQuery, nsMan);
                foreach (XmlElement element in nodes)
                {
                    element.SetAttribute(Href, Path.Combine(folder, element.GetAttribute(Href)));
                }

                // Looks for the link whose href is the fixed relative presentation.css path, which
                // would no longer resolve from a copied page.
                XmlElement cssNode 
                    = xmlDoc.SelectSingleNode("//link[@href='../styles/presentation.css']") as XmlElement;
                if (cssNode != null)
                {
                    // The literal href is dropped and an includeAttribute is added instead, so the
                    // href comes from the stylePath shared content item with presentation.css as
                    // its parameter; TransformSharedContentFile sets that item for Help3.
                    cssNode.RemoveAttribute(Href);
                    XmlElement includeAttribute = xmlDoc.CreateElement("includeAttribute");
                    includeAttribute.SetAttribute("name", Href);
                    includeAttribute.SetAttribute("item", "stylePath");
                    XmlElement parameter = xmlDoc.CreateElement("parameter");
                    parameter.InnerText = "presentation.css";
                    includeAttribute.AppendChild(parameter);
                    cssNode.AppendChild(includeAttribute);
                }

                // Saved next to the edited main transform, whose include now points at this copy.
                path = Path.Combine(_scriptsGenerator.WorkDirectory, Path.GetFileName(path));
                xmlDoc.Save(path);
                return path;
            }
        }

        private class SharedContentAdapter
        {
            private ScriptsGenerator _scriptsGenerator;
            /// <summary>
            /// Defaults hold until the generator's CompanyInfo and SendingFeedback setters forward
            /// new values.
            /// </summary>
            private CompanyInfo _companyInfo = CompanyInfo.Empty;
            private SendingFeedbackInfo _sendingFeedback = SendingFeedbackInfo.Default;
            private string _headerText;

            /// <summary>
            /// The subject is filled with a literal {0} by GetMailToText, so the placeholder stays
            /// in the generated link.
            /// </summary>
            private const string MailTo = "mailto:{0}?subject={1}";
            private const string SendFeedbackBeginTag = "<a href=\"{0}\">";
            private const string SendFeedbackEndTag = "</a>";

            public SharedContentAdapter(ScriptsGenerator scriptsGenerator)
            {
                _scriptsGenerator = scriptsGenerator;
            }

            private string GetMailToText()
            {
                string subj = "{0}";
                string to = _companyInfo.EMail.Replace("\"", "%22");
                return string.Format(MailTo, to, subj);
            }

            /// <summary>
            /// Returns a format string that still holds {0} and {1} for the link start and end
            /// tags, with the company name appended as already escaped XML text.
            /// </summary>
            private string GetSendCommentsTextWithCompany()
            {
                string company = string.Empty;
                XmlDocument doc = new XmlDocument();
                XmlElement ele = doc.CreateElement("T");
                // Setting InnerText and reading InnerXml escapes markup characters, e.g. A & B
                // becomes A &amp; B.
                ele.InnerText = _companyInfo.Name;
                company = ele.InnerXml;
                return string.Format("Send {0}comments{1} about this topic to {2}.", "{0}", "{1}", company);
            }

            private XmlElement CreateSendFeedBackTag(XmlDocument doc)
            {
                string includeMailTo = string.Format(SendFeedbackBeginTag, GetMailToText());
                string sendCommentsText = GetSendCommentsTextWithCompany();
                includeMailTo = string.Format(sendCommentsText, includeMailTo, SendFeedbackEndTag);
                XmlElement element = doc.CreateElement("span");
                // Set as InnerXml, so the address must form well-formed markup together with the
                // anchor, or this throws; the company name comes escaped.
                element.InnerXml = includeMailTo;
                return element;
            }

            /// <summary>
            /// Fills the MailToLink item, if present, with the plain mailto text; InnerText stores
            /// it escaped, not as markup.
            /// </summary>
            private void SetMailToLinkItem(XmlDocument doc)
            {
                XmlElement node = doc.SelectSingleNode("//item[@id='MailToLink']") as XmlElement;
                if (node == null)
                {
                    return;
                }
                node.InnerText = GetMailToText();
            }

            private void SetFeedBack(XmlDocument doc)
            {
                // Enabled with Sandcastle defaults keeps the template untouched; for VS2005
                // GetContentFiles then adds feedback_content.xml.
                if (_sendingFeedback.Enabled && _sendingFeedback.UseSandcastleDefaults)
                {
                    return;
                }

                // Only VS2005 and Hana get the footer rewrite; every style still has its comments
                // and MailToLink items processed below.
                switch (_scriptsGenerator._presentationStyle)
                {
                    case PresentationStyle.VS2005:
                    case PresentationStyle.Hana:
                        XmlElement footer = doc.SelectSingleNode("//item[@id='footer']") as XmlElement;
                        if (footer != null)
                        {
                            // When the footer item wraps a div with id footer, the div is edited
                            // so the wrapper element is kept.
                            XmlElement div = footer.SelectSingleNode("div[@id='footer']") as XmlElement;
                            if (div != null)
                            {
                                footer = div;
                            }
                            // The footer is emptied in every case; the feedback link is added back
                            // only when feedback is enabled.
                            footer.InnerXml = string.Empty;
                            if (_sendingFeedback.Enabled)
                            {
                                XmlElement element = CreateSendFeedBackTag(doc);
                                footer.AppendChild(element);
                            }
                        }
                        // These items are deleted from the document when present, so their default
                        // content no longer appears.
                        string[] itemsToRemove = new string[]{"feedbackcss","copyrightStatement","copyrightText"};
                        foreach (string itemId in itemsToRemove)
                        {
                            XmlNode removedNode = doc.SelectSingleNode(string.Format("//item[@id='{0}']", itemId));
                            if (removedNode != null)
                            {
                                removedNode.ParentNode.RemoveChild(removedNode);
                            }
                        }
                        // Adds a hidden span whose id comes from the MailToSpan item through an
                        // includeAttribute.
                        XmlDocumentFragment mailFragment = doc.CreateDocumentFragment();
                        mailFragment.InnerXml 
                            = "<span style=\"DISPLAY: none\"><includeAttribute name=\"id\" item=\"MailToSpan\" /></span>";
                        footer.AppendChild(mailFragment);

                        // An empty fb_headerFeedBack item is appended at the document root.
                        XmlElement headerFeedback = doc.CreateElement("item");
                        headerFeedback.SetAttribute("id", "fb_headerFeedBack");
                        doc.DocumentElement.AppendChild(headerFeedback);
                        break;
                }
                XmlElement comments = doc.SelectSingleNode("//item[@id='comments']") as XmlElement;
                if (comments != null)
                {
                    // Cleared first, so with feedback disabled the comments item ends up empty.
                    comments.InnerText = string.Empty;
                }
                if (comments != null && _sendingFeedback.Enabled)
                {
                    string str = GetSendCommentsTextWithCompany();
                    // Both link placeholders get empty strings, giving plain text such as Send
                    // comments about this topic to the company, with no anchor.
                    comments.InnerXml = string.Format(str, string.Empty, string.Empty);
                }
                SetMailToLinkItem(doc);
            }

            public CompanyInfo CompanyInfo
            {
                get { return _companyInfo; }
                set { _companyInfo = value; }
            }

            public SendingFeedbackInfo SendingFeedback
            {
                get { return _sendingFeedback; }
                set { _sendingFeedback = value; }
            }

            public string HeaderText
            {
                get { return _headerText; }
                set { _headerText = value; }
            }

            /// <summary>
            /// The ref path comes back expanded and, when the file exists, pointing at the edited
            /// copy in the work directory; a missing file leaves the expanded path and writes
            /// nothing.
            /// </summary>
            public void TransformSharedContentFile(ref string sharedContentPath)
            {
                sharedContentPath = Environment.ExpandEnvironmentVariables(sharedContentPath);
                if (!File.Exists(sharedContentPath))
                {
                    return;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(sharedContentPath);

                // The header item's content is replaced by one div with id header holding
                // HeaderText as escaped text.
                XmlElement element = xmlDoc.SelectSingleNode("//item[@id='header']") as XmlElement;
                if (element != null)
                {
                    element.InnerXml = string.Empty;
                    XmlElement div = xmlDoc.CreateElement("div");
                    div.SetAttribute("id", "header");
                    div.InnerText = _headerText;
                    element.AppendChild(div);
                }

                element = xmlDoc.SelectSingleNode("//item[@id='copyright']") as XmlElement;
                if (element != null)
                {
                    element.InnerText = _companyInfo.CopyrightText;
                }

                // Help3 pages need resource paths relative to the work directory, so the four path
                // items get the relative prefix from WorkDirectory to RootDirectory.
                if (_scriptsGenerator._outputType == OutputType.Help3)
                {
                    string dpath = C1.D2H.XmlSource.Utils.IO.GetRelativePath(_scriptsGenerator.WorkDirectory, _scriptsGenerator.RootDirectory);
                    // Backslashes become forward slashes for use in URLs, e.g. ..\.. becomes
                    // ../...
                    dpath = dpath.Replace(Path.DirectorySeparatorChar, '/');
                    element = xmlDoc.SelectSingleNode("//item[@id='iconPath']") as XmlElement;
                    if (element != null)
                        element.InnerText = dpath + @"/icons/{0}";
                    element = xmlDoc.SelectSingleNode("//item[@id='scriptPath']") as XmlElement;
                    if (element != null)
                        element.InnerText = dpath + @"/scripts/{0}";
                    element = xmlDoc.SelectSingleNode("//item[@id='artPath']") as XmlElement;
                    if (element != null)
                        element.InnerText = dpath + @"/art/{0}";
                    element = xmlDoc.SelectSingleNode("//item[@id='stylePath']") as XmlElement;
                    if (element != null)
                        element.InnerText = dpath + @"/styles/{0}";
                }

                // Feedback edits run after the path items so the MailToLink item gets the final
                // mailto text.
                SetFeedBack(xmlDoc);

                sharedContentPath = Path.GetFileName(sharedContentPath);
                // Saved under the same file name in the work directory, and the caller's path now
                // points there.
                sharedContentPath = Path.Combine(_scriptsGenerator.WorkDirectory, sharedContentPath);
                xmlDoc.Save(sharedContentPath);
            }

            /// <summary>
            /// Order matters to the Content component: edited shared content first, then reference
            /// and syntax content, then the optional feedback content.
            /// </summary>
            public string[] GetContentFiles(PresentationStyle style)
            {
                string presentationFolder = PresentationStyleAdapter.GetPresentationFolder(style);
                List<string> list = new List<string>();
                string sharedContentPath = Path.Combine(presentationFolder, @"content\shared_content.xml");
                // Writes the edited shared_content.xml as a side effect each time the content list
                // is built.
                TransformSharedContentFile(ref sharedContentPath);
                list.Add(sharedContentPath);
                list.Add(Path.Combine(presentationFolder, @"content\reference_content.xml"));
                list.Add(Path.Combine(PresentationStyleAdapter.PresentationsFolder, @"shared\content\syntax_content.xml"));
                // Stock feedback content is only added for VS2005 with feedback enabled and
                // Sandcastle defaults, the same case in which SetFeedBack leaves the template
                // alone.
                if (style == PresentationStyle.VS2005 
                    && _sendingFeedback.Enabled
                    && _sendingFeedback.UseSandcastleDefaults)
                {
                    list.Add(Path.Combine(presentationFolder, @"content\feedback_content.xml"));
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// Names used for the Help3 MHS component and its data attributes; LinkType is the targets
        /// type set for Help3 link resolution.
        /// </summary>
        private class Help3
        {
            public const string XPathComponent = "//component[@D2HTag='MHS']";
            public const string ComponentType = "C1.D2H.Sandcastle.Components.MHSComponent";
            public const string DataTag = "data";
            public const string SelfBrandedAttr = "self-branded";
            public const string TopicVersionAttr = "topic-version";
            public const string TocFileAtt = "toc-file";
            public const string TocParentAtt = "toc-parent";
            public const string TocParentVersionAttr = "toc-parent-version";
            public const string LinkType = "Id";
        }

        #endregion // Private helpers

        #region AssembliesList

        public bool IncludeInternal
        {
            get { return _includeInternal; }
            set { _includeInternal = value; }
        }

        public SdkLinkTypes SdkLinkTypes
        {
            get { return _sdkLinkTypes; }
            set { _sdkLinkTypes = value; }
        }

        public LanguageSyntax LanguageSyntax
        {
            get { return _languageSyntax; }
            set { _languageSyntax = value; }
        }

        public FrameworkVersion FrameworkVersion
        {
            get { return _frameworkVersion; }
            set { _frameworkVersion = value; }
        }

        public AssemblyEntry[] Assemblies
        {
            get { return _assemblies; }
            set { _assemblies = value; }
        }

        public PresentationStyle PresentationStyle
        {
            get { return _presentationStyle; }
            set { _presentationStyle = value; }
        }

        public AssemblyEntry[] Dependencies
        {
            get { return _dependencies; }
            set { _dependencies = value; }
        }

        public ApiFilter[] ApiFilters
        {
            get { return _apiFilters; }
            set { _apiFilters = value; }
        }

        /// <summary>
        /// These three settings are stored in the shared content adapter, not in this class, and
        /// reach the config through GetContentFiles.
        /// </summary>
        public CompanyInfo CompanyInfo
        {
            get { return _sharedAdapter.CompanyInfo; }
            set { _sharedAdapter.CompanyInfo = value; }
        }

        public SendingFeedbackInfo SendingFeedback
        {
            get { return _sharedAdapter.SendingFeedback; }
            set { _sharedAdapter.SendingFeedback = value; }
        }

        public string HeaderText
        {
            get { return _sharedAdapter.HeaderText; }
            set { _sharedAdapter.HeaderText = value; }
        }

        public ExternalComponentsConfig ExternalComponentsConfig
        {
            get { return _externalComponentsConfig; }
            set { _externalComponentsConfig = value; }
        }

        #endregion // AssembliesList

        public string WorkDirectory
        {
            get { return _workDirectory; }
            set { _workDirectory = value; }
        }

        public string RootDirectory
        {
            get { return _rootDirectory; }
            set { _rootDirectory = value; }
        }

        public OutputType OutputType
        {
            get { return _outputType; }
            set { _outputType = value; }
        }

        public bool SelfBranded
        {
            get { return _selfBranded; }
            set { _selfBranded = value; }
        }

        public string TopicVersion
        {
            get { return _topicVersion; }
            set { _topicVersion = value; }
        }

        public string TocParent
        {
            get { return _tocParent; }
            set { _tocParent = value; }
        }

        public string TocParentVersion
        {
            get { return _tocParentVersion; }
            set { _tocParentVersion = value; }
        }

        /// <summary>
        /// Used for the MHS toc-file attribute; an unset or missing file falls back to toc.xml in
        /// the work directory, which the prebuild script creates.
        /// </summary>
        public string FullTocFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(_fullTocFilePath) || !File.Exists(_fullTocFilePath))
                {
                    return TocFilePath;
                }
                return _fullTocFilePath;
            }
            set { _fullTocFilePath = value; }
        }

        /// <summary>
        /// Whether this file exists when the config is built decides if the TopicFooters component
        /// is kept.
        /// </summary>
        public string TopicFootersFile
        {
            get { return Path.Combine(WorkDirectory, IO.TopicFootersFile); }
        }

        public string ReflectionPath
        {
            get { return Path.Combine(WorkDirectory, IO.Reflection_xml); }
        }

        public string TocFilePath
        {
            get { return Path.Combine(WorkDirectory, IO.Toc_xml); }
        }

        public string ReflectionOrgPath
        {
            get { return Path.Combine(WorkDirectory, IO.Reflection_org); }
        }

        public string ReflectionDepOrgPath
        {
            get { return Path.Combine(WorkDirectory, IO.ReflectionDep_org); }
        }

        public string ManifestPath
        {
            get { return Path.Combine(WorkDirectory, IO.Manifest_xml); }
        }

        public string HtmlFolder
        {
            // Matches the .\Output\html outputPath given to the post-transform component, relative
            // to the work directory.
            get { return Path.Combine(WorkDirectory, @"Output\html"); }
        }

        public string OutputFolder
        {
            get { return Path.Combine(_workDirectory, @"Output"); }
        }

        /// <summary>
        /// Target file of the TopicsTableComponent that MakePreBuildScript adds to the prebuild
        /// config.
        /// </summary>
        public string TopicsTablePath
        {
            get { return Path.Combine(WorkDirectory, @"topicsTable.xml"); }
        }

        /// <summary>
        /// Writes MRefBuilder.config before generate.bat, since the script reads that config by a
        /// path relative to the work directory.
        /// </summary>
        public void MakeGenerateScript(out string filename)
        {
            BuildMRefBuilderConfig();

            filename = Path.Combine(_workDirectory, "generate.bat");
            using (StreamWriter writer = new StreamWriter(filename))
            {
                string scriptText = WriteGenerateScript();
                writer.Write(scriptText);
            }
        }

        /// <summary>
        /// preBuild.bat holds the XSL transforms followed by a BuildAssembler run on
        /// prebuild_sandcastle.config, which this method writes next to it.
        /// </summary>
        public void MakePreBuildScript(out string filename)
        {
            filename = Path.Combine(_workDirectory, "preBuild.bat");
            using (StreamWriter writer = new StreamWriter(filename))
            {
                string scriptText = WritePreBuildScript();
                writer.Write(scriptText);
                // No copyOutput call in the prebuild pass; BuildAssembler uses the prebuild
                // config.
                scriptText = WriteBuildingScript(false, IO.PreBuildSandcastleConfig);
                writer.Write(scriptText);

                // Always built from the embedded template, and it writes the shared content copy,
                // Help3 transforms and xamlSyntax.config as it goes.
                XmlDocument doc = BuildSandcastleConfig(false);
                // The // queries search the whole document; RemoveChild then requires each found
                // component to be a direct child of this first components element.
                XmlElement components = doc.DocumentElement.SelectSingleNode("//components") as XmlElement;
                // These four components must exist in the template; they are removed without a
                // null check so the prebuild pass neither resolves links nor saves pages.
                XmlElement element = components.SelectSingleNode("//component[@D2HTag='ResolveLinks']") as XmlElement;
                components.RemoveChild(element);
                element = components.SelectSingleNode("//component[@D2HTag='Save']") as XmlElement;
                components.RemoveChild(element);
                element = components.SelectSingleNode("//component[@D2HTag='SeeAlsoBegin']") as XmlElement;
                components.RemoveChild(element);
                element = components.SelectSingleNode("//component[@D2HTag='SeeAlsoEnd']") as XmlElement;
                components.RemoveChild(element);

                // Components that may be absent, already removed, or only used for final pages are
                // removed only when present.
                element = components.SelectSingleNode("//component[@D2HTag='CodeBlockComponent']") as XmlElement;
                if (element != null)
                {
                    components.RemoveChild(element);
                }

                element = components.SelectSingleNode("//component[@D2HTag='PostTransformComponent']") as XmlElement;
                if (element != null)
                {
                    components.RemoveChild(element);
                }

                element = components.SelectSingleNode("//component[@D2HTag='TopicFooters']") as XmlElement;
                if (element != null)
                {
                    components.RemoveChild(element);
                }

                element = components.SelectSingleNode("//component[@D2HTag='MHS']") as XmlElement;
                if (element != null)
                {
                    components.RemoveChild(element);
                }


                // Added last so the topics table component sees the fully processed topics,
                // writing them to TopicsTablePath.
                element = doc.CreateElement("component");
                element.SetAttribute("type", "C1.D2H.Sandcastle.Components.TopicsTableComponent");
                element.SetAttribute("assembly", Assembly.GetExecutingAssembly().Location);
                components.AppendChild(element);
                XmlElement pathElement = doc.CreateElement("path");
                element.AppendChild(pathElement);
                pathElement.InnerXml = TopicsTablePath;

                doc.Save(Path.Combine(_workDirectory, IO.PreBuildSandcastleConfig));
                doc = null;
            }
        }

        /// <summary>
        /// The full config is saved before build.bat is written; its BuildAssembler command names
        /// the config relative to the work directory.
        /// </summary>
        public void MakeBuildingScript(out string filename)
        {
            // True lets a style config file next to this assembly override the embedded template.
            XmlDocument xmlDoc = BuildSandcastleConfig(true);
            xmlDoc.Save(Path.Combine(_workDirectory, IO.BuildSandcastleConfig));
            xmlDoc = null;

            filename = Path.Combine(_workDirectory, "build.bat");
            using (StreamWriter writer = new StreamWriter(filename))
            {
                string text = WriteBuildingScript(true, IO.BuildSandcastleConfig);
                writer.Write(text);
            }
        }
        
        /// <summary>
        /// Fills the embedded MRefBuilder template with the framework platform folder and version,
        /// plus an API filter when one is built, and saves it in the work directory.
        /// </summary>
        private void BuildMRefBuilderConfig()
        {
            XmlDocument doc = new XmlDocument();
            
            using (Stream stream = DataFilesManager.GetFileStream("Configs.MRefBuilder.config"))
            {
                doc.Load(stream);
            }
            // The template must contain configuration/dduetools with a platform child; both are
            // used without checks.
            XmlElement configuration = doc.SelectSingleNode("//configuration/dduetools") as XmlElement;
            XmlElement platform = configuration["platform"];
            platform.SetAttribute("path", FrameworkAdapter.GetFrameworkFolder(_frameworkVersion));
            platform.SetAttribute("version", FrameworkAdapter.GetShortVersion(_frameworkVersion));

            XmlElement filterNode = ApiFilterBuilder.BuildSandcastleApiFilterTag(doc, _apiFilters);
            if (filterNode != null)
            {
                configuration.AppendChild(filterNode);
            }

            doc.Save(Path.Combine(_workDirectory, "MRefBuilder.config"));
        }

        /// <summary>
        /// Loads the style's BuildAssembler template and fills it in, step by step, through the
        /// D2HTag attributes that mark each component.
        /// </summary>
        private XmlDocument BuildSandcastleConfig(bool fromFile)
        {
            XmlDocument doc = new XmlDocument();
            // E.g. VS2005 gives vs2005.sandcastle.config, either as a file next to the executing
            // assembly or as the embedded resource Configs.vs2005.sandcastle.config.
            string configFileName = PresentationStyleAdapter.GetPresentationName(_presentationStyle) + ".sandcastle.config";

            if (fromFile)
            {
                string dllFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string fileName = Path.Combine(dllFolder, configFileName);
                // A missing file falls back to the embedded resource, so fromFile=true never fails
                // for lack of a file.
                if (!File.Exists(fileName))
                {
                    fromFile = false;
                }
                else
                {
                    doc.Load(fileName);
                }
            }

            if (!fromFile)
            {
                using (Stream stream = DataFilesManager.GetFileStream("Configs." + configFileName))
                {
                    doc.Load(stream);
                }
            }

            // The first index data element is pointed at the framework folder; the template must
            // provide it.
            XmlElement commentsIndexData = doc.SelectSingleNode("//component[@D2HTag='Comments']/index/data") as XmlElement;
            commentsIndexData.SetAttribute("base", FrameworkAdapter.GetFrameworkFolder(_frameworkVersion));

            // Runs early, and with XAML selected it reads reflection.org and may write
            // xamlSyntax.config.
            LanguageAdapter.SetLanguageSyntax(doc, _languageSyntax, _assemblies, WorkDirectory);

            XmlElement resolveLinksComponent = doc.SelectSingleNode("//component[@D2HTag='ResolveLinks']") as XmlElement;
            XmlElement targets = resolveLinksComponent.SelectSingleNode("targets[@D2HTag='base']") as XmlElement;
            // Base link targets get the mapped type; the targets element is required in the
            // template.
            targets.SetAttribute("type", SdkLinksAdapter.GetLinkType(_sdkLinkTypes));

            // Help3 loads ResolveLinks from this assembly and switches base and files targets to
            // Id links, though base stays none when SDK links are None.
            if (_outputType == OutputType.Help3)
            {
                resolveLinksComponent.SetAttribute("assembly", Assembly.GetExecutingAssembly().Location);
                if (_sdkLinkTypes != SdkLinkTypes.None)
                {
                    targets.SetAttribute("type", Help3.LinkType);
                }
                targets = resolveLinksComponent.SelectSingleNode("targets[@D2HTag='files']") as XmlElement;
                if (targets != null)
                {
                    targets.SetAttribute("type", Help3.LinkType);
                }
            }

            XmlElement commentsIndex = doc.SelectSingleNode("//component[@D2HTag='Comments']/index") as XmlElement;

            string[] urls;
            // Each extra framework folder adds a recursive *.xml index entry; the urls output is
            // not used here.
            string[] frameworkFolders = FrameworkAdapter.GetAdditionalFrameworkFolders(_frameworkVersion, out urls);
            foreach (string folder in frameworkFolders)
            {
                commentsIndexData = doc.CreateElement("data");
                commentsIndexData.SetAttribute("base", folder);
                commentsIndexData.SetAttribute("recurse", "true");
                commentsIndexData.SetAttribute("files", "*.xml");
                commentsIndex.AppendChild(commentsIndexData);
            }
            if (_dependencies != null)
            {
                foreach (AssemblyEntry item in _dependencies)
                {
                    // E.g. C:\libs\Foo.dll gives C:\libs\Foo.xml; only files that exist are
                    // indexed.
                    string commentsPath = Path.ChangeExtension(GetAssemblyPath(item), "xml");
                    if (File.Exists(commentsPath))
                    {
                        commentsIndexData = doc.CreateElement("data");
                        commentsIndexData.SetAttribute("files", commentsPath);
                        commentsIndex.AppendChild(commentsIndexData);
                    }
                }
            }
            if (_assemblies != null)
            {
                foreach (AssemblyEntry assembly in _assemblies)
                {
                    // Documented assemblies add their CommentFile as given, without an existence
                    // check; empty or null values are skipped.
                    string path = assembly.CommentFile;
                    if (!string.IsNullOrEmpty(path))
                    {
                        commentsIndexData = doc.CreateElement("data");
                        commentsIndexData.SetAttribute("files", path);
                        commentsIndex.AppendChild(commentsIndexData);
                    }
                }
            }

            XmlElement skeativeElement = doc.SelectSingleNode("//component[@D2HTag='Skeleton']/data") as XmlElement;
            skeativeElement.SetAttribute("file", PresentationStyleAdapter.GetSkeletonFile(_presentationStyle));


            XmlElement contentElement = doc.SelectSingleNode("//component[@D2HTag='Content']") as XmlElement;
            // Builds the content list and writes the edited shared content file as a side effect,
            // so the config points at the copy.
            string[] contentFiles = _sharedAdapter.GetContentFiles(_presentationStyle);
            foreach (string item in contentFiles)
            {
                XmlElement element = contentElement.OwnerDocument.CreateElement("content");
                element.SetAttribute("file", item);
                contentElement.AppendChild(element);
            }

            XmlElement transform = doc.SelectSingleNode("//component[@D2HTag='Transform']/transform") as XmlElement;
            TransformsAdapter transformsAdapter = new TransformsAdapter(this);
            // A new adapter per config; for Help3 this writes transform copies into the work
            // directory.
            transform.SetAttribute("file", transformsAdapter.GetTransormsFile(_presentationStyle));

            // Both see-also components must exist in the template and are loaded from this
            // assembly.
            XmlElement seeAlso = doc.SelectSingleNode("//component[@D2HTag='SeeAlsoBegin']") as XmlElement;
            seeAlso.SetAttribute("type", "C1.D2H.Sandcastle.Components.SeeAlsoBeginComponent");
            seeAlso.SetAttribute("assembly", Assembly.GetExecutingAssembly().Location);

            seeAlso = doc.SelectSingleNode("//component[@D2HTag='SeeAlsoEnd']") as XmlElement;
            seeAlso.SetAttribute("type", "C1.D2H.Sandcastle.Components.SeeAlsoEndComponent");
            seeAlso.SetAttribute("assembly", Assembly.GetExecutingAssembly().Location);

            if (_externalComponentsConfig.Enabled)
            {
                XmlElement codeBlock = doc.SelectSingleNode("//component[@D2HTag='CodeBlockComponent']") as XmlElement;
                try
                {
                    // Each setting string is parsed as one XML node with the resolver off, so no
                    // external entities or DTDs are fetched.
                    XmlTextReader reader = new XmlTextReader(new StringReader(_externalComponentsConfig.CodeBlockConfiguration));
                    reader.XmlResolver = null;
                    XmlNode node = doc.ReadNode(reader);
                    // Only the parsed node's children replace the component's content; its own
                    // attributes come from the code below.
                    codeBlock.InnerXml = node.InnerXml;
                }
                catch (Exception)
                { }
                codeBlock.SetAttribute("type", "SandcastleBuilder.Components.CodeBlockComponent");
                codeBlock.SetAttribute("assembly", Assembly.GetExecutingAssembly().Location);

                codeBlock = doc.SelectSingleNode("//component[@D2HTag='PostTransformComponent']") as XmlElement;
                try
                {
                    XmlTextReader reader = new XmlTextReader(new StringReader(_externalComponentsConfig.PostTransformConfiguration));
                    reader.XmlResolver = null;
                    XmlNode node = doc.ReadNode(reader);
                    codeBlock.InnerXml = node.InnerXml;
                }
                catch (Exception)
                { }
                codeBlock.SetAttribute("type", "SandcastleBuilder.Components.PostTransformComponent");
                codeBlock.SetAttribute("assembly", Assembly.GetExecutingAssembly().Location);
                // The template's post-transform component must contain an outputPath element; its
                // value matches HtmlFolder relative to the work directory.
                codeBlock["outputPath"].SetAttribute("value", @".\Output\html");
                if (_outputType == OutputType.Help3)
                {
                    XmlElement rootPath = codeBlock.SelectSingleNode("rootPath") as XmlElement;
                    if (rootPath == null)
                    {
                        rootPath = doc.CreateElement("rootPath");
                        codeBlock.AppendChild(rootPath);
                    }
                    // For Help3, rootPath is the relative path from WorkDirectory to RootDirectory
                    // plus html, with forward slashes, created if missing.
                    string reltiveRootPath = Path.Combine(C1.D2H.XmlSource.Utils.IO.GetRelativePath(WorkDirectory, RootDirectory), "html");
                    rootPath.SetAttribute("value", reltiveRootPath.Replace(Path.DirectorySeparatorChar, '/'));
                }
            }
            else
            {
                // With external components off, both components must be in the template, and both
                // are removed.
                XmlElement element = doc.SelectSingleNode("//component[@D2HTag='CodeBlockComponent']") as XmlElement;
                element.ParentNode.RemoveChild(element);
                element = doc.SelectSingleNode("//component[@D2HTag='PostTransformComponent']") as XmlElement;
                element.ParentNode.RemoveChild(element);
            }

            XmlElement tocFooters = doc.SelectSingleNode("//component[@D2HTag='TopicFooters']") as XmlElement;
            // The component is kept only when topicFooters.xml already exists in the work
            // directory, and it must then have a data child.
            if (File.Exists(TopicFootersFile))
            {
                tocFooters["data"].SetAttribute("file", TopicFootersFile);
            }
            else
            {
                tocFooters.ParentNode.RemoveChild(tocFooters);
            }

            // MHS is optional in the template; non-Help3 output removes it, Help3 output loads it
            // from this assembly.
            XmlElement mhs = doc.SelectSingleNode("//component[@D2HTag='MHS']") as XmlElement;
            if (mhs != null)
            {
                if (_outputType != OutputType.Help3)
                {
                    mhs.ParentNode.RemoveChild(mhs);
                }
                else
                {
                    mhs.SetAttribute("type", "C1.D2H.Sandcastle.Components.MHSComponent");
                    string dllFolder = Assembly.GetExecutingAssembly().Location;
                    mhs.SetAttribute("assembly", dllFolder);
                    XmlElement data = mhs.SelectSingleNode("data") as XmlElement;
                    if (data == null)
                    {
                        data = mhs.AppendChild(doc.CreateElement("data")) as XmlElement;
                    }
                    // Attributes already in the template win; generator settings only fill the
                    // gaps, e.g. a true SelfBranded gives self-branded="true".
                    if (!data.HasAttribute("self-branded"))
                    {
                        data.SetAttribute("self-branded", _selfBranded.ToString().ToLower());
                    }
                    if (!data.HasAttribute("topic-version"))
                    {
                        data.SetAttribute("topic-version", _topicVersion);
                    }
                    if (!data.HasAttribute("toc-file"))
                    {
                        data.SetAttribute("toc-file", FullTocFilePath);
                    }
                    if (!data.HasAttribute("toc-parent"))
                    {
                        data.SetAttribute("toc-parent", _tocParent);
                    }
                    if (!data.HasAttribute("toc-parent-version"))
                    {
                        data.SetAttribute("toc-parent-version", _tocParentVersion);
                    }

                }
            }

            // Save is optional; when present its save child must exist.
            XmlElement save = doc.SelectSingleNode("//component[@D2HTag='Save']") as XmlElement;

            if (save != null)
            {
                if (_outputType == OutputType.Help3)
                {
                    save.SetAttribute("assembly", Assembly.GetExecutingAssembly().Location);
                }

                XmlElement element = save.SelectSingleNode("save") as XmlElement;
                // Page file names come from a meta tag: Prototype uses meta file, other styles
                // meta guid, e.g. concat(/html/head/meta[@name='guid']/@content,'.htm').
                string path = "concat(/html/head/meta[@name='{0}']/@content,'.htm')";
                switch (_presentationStyle)
                {
                    case PresentationStyle.Prototype:
                        path = string.Format(path, "file");
                        break;
                    default:
                        path = string.Format(path, "guid");
                        break;
                }
                element.SetAttribute("path", path);
                // Help3 pages keep the XML declaration; other output omits it.
                element.SetAttribute("omit-xml-declaration", _outputType == OutputType.Help3 ? "false" : "true");
            }

            return doc;
        }

        /// <summary>
        /// Builds generate.bat, e.g. PATH line, then MRefBuilder.exe /config:MRefBuilder.config
        /// "a.dll" "b.dll" /dep:"C:\x\d.dll" /out:reflection.org, with a second MRefBuilder line
        /// for the dependencies when XAML is selected.
        /// </summary>
        private string WriteGenerateScript()
        {
            string script = SetPathString;
            string startCommand = "MRefBuilder.exe /config:MRefBuilder.config ";
            script += startCommand;

            if (_assemblies != null)
            {
                // Created lazily on the first GAC entry and disposed after the loop, so no GAC
                // lookup means no resolver.
                AssemblyPathResolver resolver = null;
                string assembliesPaths = string.Empty;
                foreach (AssemblyEntry assembly in _assemblies)
                {
                    if (assembliesPaths.Length > 0)
                    {
                        assembliesPaths += " ";
                    }
                    string path = assembly.AssemblyFile;
                    if (assembly.LocationType == AssemblyLocationType.GAC)
                    {
                        if (resolver == null)
                        {
                            resolver = new AssemblyPathResolver();
                        }
                        // GAC entries are replaced by the location the resolver reports for the
                        // assembly name; path entries use AssemblyFile as given.
                        path = resolver.GetAssemblyLocation(assembly.AssemblyName);
                    }
                    assembliesPaths += "\"" + path + "\"";
                }
                if (resolver != null)
                {
                    resolver.Dispose();
                    resolver = null;
                }
                script += assembliesPaths;
            }

            if (_frameworkVersion == FrameworkVersion.Silverlight)
            {
                // The Silverlight folder is followed directly by *.dll, so all its assemblies
                // become dependencies.
                string path = FrameworkAdapter.GetFrameworkFolder(FrameworkVersion.Silverlight);
                if (!string.IsNullOrEmpty(path))
                {
                    script += " /dep:\"" + path + "*.dll\"";
                }
            }

            string depScript = string.Empty;          
            if (_dependencies != null)
            {
                foreach (AssemblyEntry item in _dependencies)
                {
                    string assembly = GetAssemblyPath(item);
                    // Path entries pass their file, other entries their assembly name, through
                    // GetAssemblyPath.
                    script += " /dep:\"" + assembly + "\"";
                    depScript += string.Format("\"{0}\" ", assembly);
                }
                if (_dependencies.Length > 0)
                {
                    // The dependency command reuses the MRefBuilder start text so the dependencies
                    // are reflected with the same config into reflectionDep.org.
                    depScript = startCommand + depScript + "/out:reflectionDep.org";
                }
            }

            script += " /out:reflection.org";
            if (_includeInternal)
            {
                script += " /internal+";
            }

            // Only XAML syntax appends the dependency command; with no dependencies this adds just
            // a line break, and the prebuild script then skips reflectionDep.org because the file
            // is absent.
            if ((_languageSyntax & LanguageSyntax.Xaml) == LanguageSyntax.Xaml)
            {
                script += (Environment.NewLine + depScript);
            }
            return script;
        }

        /// <summary>
        /// Path entries give the file path, all others the assembly name; used for /dep arguments
        /// and for finding sibling comment files.
        /// </summary>
        private static string GetAssemblyPath(AssemblyEntry entry)
        {
            if (entry.LocationType == AssemblyLocationType.Path)
            {
                return entry.AssemblyFile;
            }
            return entry.AssemblyName;
        }

        /// <summary>
        /// Lines run in order: reflection.org to reflection.xml, the optional dependency transform,
        /// reflection.xml to manifest.xml, reflection.xml to toc.xml.
        /// </summary>
        private string WritePreBuildScript()
        {
            string script = SetPathString;
            script += ReflectionOrgToReflectionXml();
            script += Environment.NewLine;
            // Checked when the script is written, not when it runs, so generate.bat must already
            // have produced reflectionDep.org.
            if ((_languageSyntax & LanguageSyntax.Xaml) == LanguageSyntax.Xaml && File.Exists(ReflectionDepOrgPath))
            {
                script += ReflectionDepOrgToReflectionDepXml();
                script += Environment.NewLine;
            }
            script += GetManifestScript();
            script += Environment.NewLine;
            script += GetTocScript();
            script += Environment.NewLine;
            return script;
        }

        /// <summary>
        /// E.g. with copy output: PATH line, call of the style's copyOutput.bat, then
        /// BuildAssembler.exe  /config:"build_sandcastle.config" manifest.xml.
        /// </summary>
        private string WriteBuildingScript(bool useCopyOutput, string sandcastleConfigFile)
        {
            string script = SetPathString;

            if (useCopyOutput)
            {
                script += "call \"" + PresentationStyleAdapter.GetPresentationFolder(_presentationStyle) + "\\copyOutput.bat";
                script += Environment.NewLine;
            }

            script +=
                string.Format("{0}  /config:\"{1}\" {2}",
                IO.BuildAssembler,
                sandcastleConfigFile,
                IO.Manifest_xml);
            script += Environment.NewLine;
            return script;
        }

        /// <summary>
        /// E.g. VS2005 without XAML: XslTransform.exe /xsl:"…\ApplyVSDocModel.xsl" reflection.org
        /// /xsl:"…\AddFriendlyFilenames.xsl" /out:reflection.xml /arg:IncludeAllMembersTopic=true
        /// /arg:IncludeInheritedOverloadTopics=true.
        /// </summary>
        private string ReflectionOrgToReflectionXml()
        {
            string script = "XslTransform.exe";
            if ((_languageSyntax & LanguageSyntax.Xaml) == LanguageSyntax.Xaml)
            {
                // With XAML selected, addxamlsyntaxdata.xsl runs first, before the style's doc
                // model transform.
                script += string.Format(" /xsl:\"{0}\"", Path.Combine(IO.ProductionTransformsFolder, "addxamlsyntaxdata.xsl"));
            }
            script += (" /xsl:\"" + PresentationStyleAdapter.GetFirstXslFileName(_presentationStyle));
            script += ("\" " + IO.Reflection_org);
            script += (" /xsl:\"" + PresentationStyleAdapter.GetSecondXslFileName(_presentationStyle));
            script += ("\" /out:" + IO.Reflection_xml);
            string[] xslArguments = PresentationStyleAdapter.GetXslArguments(_presentationStyle);
            if (xslArguments != null && xslArguments.Length > 0)
            {
                foreach (string arg in xslArguments)
                {
                    script += (" /arg:" + arg);
                }
            }
            return script;
        }

        /// <summary>
        /// Same chain as the main reflection transform, but always with the XAML data stylesheet,
        /// reading reflectionDep.org and writing reflectionDep.xml.
        /// </summary>
        private string ReflectionDepOrgToReflectionDepXml()
        {
            string script = "XslTransform.exe";

            script += string.Format(" /xsl:\"{0}\"", Path.Combine(IO.ProductionTransformsFolder, "addxamlsyntaxdata.xsl"));

            script += (" /xsl:\"" + PresentationStyleAdapter.GetFirstXslFileName(_presentationStyle));
            script += ("\" " + IO.ReflectionDep_org);
            script += (" /xsl:\"" + PresentationStyleAdapter.GetSecondXslFileName(_presentationStyle));
            script += ("\" /out:" + IO.ReflectionDep_xml);
            string[] xslArguments = PresentationStyleAdapter.GetXslArguments(_presentationStyle);
            if (xslArguments != null && xslArguments.Length > 0)
            {
                foreach (string arg in xslArguments)
                {
                    script += (" /arg:" + arg);
                }
            }
            return script;
        }

        /// <summary>
        /// Gives XslTransform.exe /xsl:"%DXROOT%\ProductionTransforms\ReflectionToManifest.xsl"
        /// reflection.xml /out:manifest.xml, the manifest BuildAssembler later reads.
        /// </summary>
        private string GetManifestScript()
        {
            string script = "XslTransform.exe ";
            script += (@"/xsl:""" + IO.ProductionTransformsFolder + @"ReflectionToManifest.xsl"" ");
            script += IO.Reflection_xml;
            script += " /out:" + IO.Manifest_xml; 
            return script;
        }

        /// <summary>
        /// Gives the style's TOC transform applied to reflection.xml with output toc.xml, the
        /// default toc-file for Help3 output.
        /// </summary>
        private string GetTocScript()
        {
            string script = "XslTransform.exe ";
            script += (@"/xsl:""" + IO.ProductionTransformsFolder + @"" + PresentationStyleAdapter.GetTocXslFileName(_presentationStyle) + @""" ");
            script += IO.Reflection_xml;
            script += " /out:" + IO.Toc_xml;
            return script;
        }
    }
}
