/*
 * Turns a topic's XHTML into a preview. The text is parsed, and the body has every project style's
 * rules applied to it: hotspot links, hidden and conditional text, variables and class removal. A
 * collapsible-section transform then runs, and the root's markup is returned. Variables are loaded
 * lazily into _variables on first use. They come from the project's variable list and from tables
 * in variable documents cached as XML under the project's temp folder. Each value is itself
 * converted in up to MaxNestingVariableLevel+1 passes. _nsmgr, set by Convert(string), backs every
 * XPath query, including those made while loading variables.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace DocToHelpUI
{
	internal class XHTMLPreview
	{
		/// <summary>
		/// A fresh instance per call means the variable table is built again for each preview.
		/// </summary>
		internal static string GetPreviewXHTML(string xhtml)
		{
			XHTMLPreview preview = new XHTMLPreview();
			return preview.Convert(xhtml);
		}

		internal XHTMLPreview()
		{
			_variables = null;
		}

		/// <summary>
		/// Returns the input unchanged when there is no main form, project or style list, no root
		/// element or no body. Any exception returns the preview error text instead.
		/// </summary>
		internal string Convert(string xhtml)
		{
			XmlDocument doc = null;
			XmlElement bodyNode = null;

			try
			{
				D2HMainForm mainForm = D2HMainForm.FindMainForm();
				if (mainForm == null || mainForm.Project == null || mainForm.Project.Styles == null)
				{
					return xhtml;
				}
				D2HProject project = mainForm.Project;
				doc = new XmlDocument();
				// With no resolver, loading does not fetch external DTDs or entities.
				doc.XmlResolver = null;
				doc.PreserveWhitespace = true;
				doc.LoadXml(xhtml);
				XmlElement docElement = doc.DocumentElement;
				if (docElement == null)
				{
					return xhtml;
				}
				_nsmgr = new XmlNamespaceManager(doc.NameTable);
				// Binding the "xhtml" prefix to the root's own namespace lets every "xhtml:" query
				// match the document's elements.
				_nsmgr.AddNamespace("xhtml", docElement.NamespaceURI);
				bool hasVariables = false;
				bodyNode = doc.SelectSingleNode("//xhtml:body", _nsmgr) as XmlElement;
				if (bodyNode == null)
				{
					return xhtml;
				}
				// Level 0 marks the top-level pass, so variables are looked up rather than
				// reported as a dead cycle.
				Convert(project, doc, bodyNode, ref hasVariables, 0);
				// Runs on the already converted document; its own errors are swallowed, so the
				// conversion result survives them.
				Transform(doc);
				return docElement.OuterXml;
			}
			catch
			{
				return DocToHelpUI.Properties.Resources.sXHTMLPreviewError;
			}
		}

		/// <summary>
		/// Section and anchor conversion act on the whole document, not only on element, each time
		/// this runs. Each style then gets a set of flags. Only styles with at least one flag go to
		/// ConvertNodes. hasVariables becomes true only when a variable style matched nodes, which
		/// lets InitVariables stop repeating.
		/// </summary>
		private void Convert(D2HProject project, XmlDocument doc, XmlElement element, ref bool hasVariables, int level)
		{
			// replace expanded/collapsed/end sections
			ConvertCollapsibleSections(doc);
			// replace anchors
			ConvertAnchors(doc);
			
			// replace attributes
			foreach (D2HStyle style in project.Styles)
			{
				bool processed = false;
				bool convertToLink;
				bool removeSecondaryPart;
				bool applyCondition;
				bool hide;
				bool replaceVariable;
				bool removeClass;

                // Any character behavior other than None sets this, so conditional and variable
                // styles get it too.
                if (style.Type == StyleType.Character && style.Behavior != CharacterStyleBehavior.None)
				{
					convertToLink = true;
				}
				else
				{
					convertToLink = false;
				}
                if (style.Type == StyleType.Character && style.Behavior == CharacterStyleBehavior.ConditionalText)
				{
					applyCondition = true;
				}
				else
				{
					applyCondition = false;
				}
				// Hidden styles and inline-text character styles are removed from the preview
				// together with their content.
				if (style.Hidden || (style.Type == StyleType.Character && style.IsInlineText()))
				{
					hide = true;
				}
				else
				{
					hide = false;
				}
				if (style.Type == StyleType.Character && style.IsLink())
				{
					removeSecondaryPart = true;
				}
				else
				{
					removeSecondaryPart = false;
				}
                if (style.Type == StyleType.Character && style.Behavior == CharacterStyleBehavior.Variable)
				{
					replaceVariable = true;
				}
				else
				{
					replaceVariable = false;
				}
				// Character styles that don't affect appearance lose their class marker in the
				// preview.
				if (style.Type == StyleType.Character && !style.AffectsAppearance)
				{
					removeClass = true;
				}
				else
				{
					removeClass = false;
				}
				if (convertToLink || hide || removeSecondaryPart || applyCondition || replaceVariable || removeClass)
				{
					processed = ConvertNodes(doc, element, project, style, convertToLink, hide, removeSecondaryPart, applyCondition, replaceVariable, removeClass, level);
				}
				if (processed)
				{
					if (replaceVariable)
					{
						hasVariables = true;
					}
				}
			}
		}

		private void Transform(XmlDocument doc)
		{
			try
			{
				C1.D2H.XMLTransform.CollapsibleSectionTransform cst = new C1.D2H.XMLTransform.CollapsibleSectionTransform(false);
				XmlDocument transformDoc = new XmlDocument();
				string paramsPath = String.Format("{0}\\{1}\\{2}", C1.D2HGlobals.Installation.Path, "Transforms", "Transforms.config");
				XmlNode transformParams = null;
				if (File.Exists(paramsPath))
				{
					transformDoc.Load(paramsPath);
					transformParams = transformDoc.SelectSingleNode("//transform/params");
				}
				cst.ReadParams(transformParams);
				cst.Execute(doc);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns false when the style has no HtmlName or nothing matches; otherwise it returns
		/// true, even if every node was skipped.
		/// </summary>
		private bool ConvertNodes(XmlDocument doc, XmlElement elementToConvert, D2HProject project, D2HStyle style, bool removeSecondaryPart, bool hide, bool convertToLink, bool applyCondition,
			bool replaceVariable, bool removeClass, int level)
		{
			string fullName = style.HtmlName;
			if (String.IsNullOrEmpty(fullName))
			{
				return false;
			}
			string prefix = null;
			string className = null;
			string tagName = null;
			string expression = null;
			XmlUtils.ParseHTMLName(fullName, ref prefix, ref className, ref tagName, ref expression);
			// For example, prefix "span" and class "note" give "span.note"; an empty prefix gives
			// just "note".
			string prefixedClassName = prefix;
			if (!String.IsNullOrEmpty(prefixedClassName) && !String.IsNullOrEmpty(className))
			{
				prefixedClassName += ".";
			}
			prefixedClassName += className;

			// Three alternatives: elements named tagName; prefix elements (any element when the
			// prefix is empty) whose class equals className; and any element whose d2hml attribute
			// starts with prefixedClassName. translate() lowercases only ASCII letters, so
			// matching ignores case only for A-Z.
			string xPath = String.Format("//xhtml:{0} | //xhtml:{1}{2}{3}",
				tagName, String.IsNullOrEmpty(prefix) ? "*" : prefix,
				String.IsNullOrEmpty(className) ? "" : String.Format("[translate(attribute::class, \"ABCDEFGHIJKLMNOPQRSTUVWXYZ\", \"abcdefghijklmnopqrstuvwxyz\")=\"{0}\"]", className.ToLower()),
				String.IsNullOrEmpty(className) ? "" : String.Format(" | //xhtml:*[starts-with(translate(attribute::d2hml, \"ABCDEFGHIJKLMNOPQRSTUVWXYZ\", \"abcdefghijklmnopqrstuvwxyz\"), \"{0}\")]", prefixedClassName.ToLower())
				);
			XmlNodeList nodeList = elementToConvert.SelectNodes(xPath, _nsmgr);
			if (nodeList.Count == 0)
			{
				return false;
			}
			foreach (XmlElement node in nodeList)
			{
				try
				{
					// A node without a parent cannot be removed or replaced, so it is skipped.
					XmlNode parent = node.ParentNode;
					if (parent == null)
					{
						continue;
					}
					if (hide)
					{
						parent.RemoveChild(node);
					}
					else
					{
						XmlElement newElement = null;
						string oldText = node.InnerText;
						// When the parsed hotspot text differs from the full inner text, the node
						// carries trailing properties, and every occurrence of "|" plus those
						// properties is cut from its last text node.
						D2HMLHotspot htm = new D2HMLHotspot(oldText);
						if (removeSecondaryPart && oldText != htm.Text)
						{
							// cut all spaces and "|" before attributes
							RemoveTailText(node, "|" + htm.Properties);
						}
						// Properties embedded in the text win; otherwise the d2hml attribute
						// supplies them.
						string atts = String.IsNullOrEmpty(htm.Properties) ? node.GetAttribute("d2hml") : htm.Properties;
						// First element of style name are atrributes, not style tag
						// but fourth may be also attributes
						if (atts.Length > 0)
						{
							atts = atts.Trim();
							string[] split = C1.Util.Decoder.Split(atts, '|');
							// A leading segment counts as a style name if it is non-blank and
							// followed by more segments, or if it is the only segment and has no
							// '='. For example, "span.note|a=1" must name this style ignoring
							// case, or the node is skipped; it then leaves "a=1".
							if (split.Length > 1 && split[0].Trim().Length > 0 || split.Length == 1 && !split[0].Contains(""+'='))
							{
								if (String.Compare(prefixedClassName, split[0], true) != 0)
								{
									continue;
								}
								atts = atts.Remove(0, split[0].Length);
							}
							if (atts.Length > 0 && atts[0] == '|')
							{
								atts = atts.Remove(0, 1);
							}
							atts = atts.Trim();
						}
						C1.Util.Properties cp = new C1.Util.Properties();
						// The style's behavior tells Parse how to read the attribute string.
						cp.Parse(atts, (int)style.Behavior);
						// The class is removed only when it equals className exactly, case
						// included.
						if (removeClass && node.GetAttribute("class") == className)
						{
							node.RemoveAttribute("class");
						}
						// The node is wrapped in a new a or button element inserted after it.
						// Appending then moves the node inside, so the wrapper takes its place. A
						// title such as "Name: a=1" shows the properties, and the javascript href
						// makes clicks do nothing.
						if (convertToLink)
						{
							bool convertToButton = String.Compare(cp["displayasbutton"], "true", true) == 0;
							newElement = doc.CreateElement(convertToButton ? "button" : "a", doc.DocumentElement.NamespaceURI);
							string title = "";
							if (String.IsNullOrEmpty(atts))
							{
								// get default attribute
								string def = style.DefaultD2HMLAttribute;
								if (!String.IsNullOrEmpty(def))
								{
									title = def + "=" + htm.Text;
								}
							}
							else
							{
								title = atts;
							}
							if (String.IsNullOrEmpty(title))
							{
								title = style.Name;
							}
							else
							{
								title = title.Insert(0, style.Name + ": ");
							}
							newElement.SetAttribute("href", "javascript:void(0)");
							newElement.SetAttribute("title", title);
							parent.InsertAfter(newElement, node);
							newElement.AppendChild(node);
						}
						else if (applyCondition)
						{
							// Without explicit attributes the style's own condition decides.
							// Removing the node can leave the parent empty, which
							// RemoveEmptyContent then tidies.
							string condition = String.IsNullOrEmpty(atts) ? style.Condition : atts;
							if (NeedToRemoveConditionalText(project, condition))
							{
								parent.RemoveChild(node);
								XmlUtils.RemoveEmptyContent(parent);
							}
						}
						else if (replaceVariable)
						{
							// At level MaxNestingVariableLevel or deeper, a dead-cycle message is
							// shown instead of the value, which bounds mutual references. The
							// value is inserted as markup, so it has to be a well-formed fragment
							// or the catch below fires.
							string variableName = String.IsNullOrEmpty(atts) ? htm.Text : cp["variable"];
							string variableValue = level >= MaxNestingVariableLevel ?
								 String.Format(DocToHelpUI.Properties.Resources.sXHTMLPreviewDeadCycleVariable, variableName, MaxNestingVariableLevel) :
								ReplaceVariable(project, variableName);
							XmlElement newNode = doc.CreateElement("span", doc.DocumentElement.NamespaceURI);
							newNode.InnerXml = variableValue;
							parent.ReplaceChild(newNode, node);
						}
						// Only a node still in the document and named after the style's tag is
						// removed. Its attributes other than href and title are first copied onto
						// any new wrapper.
						if (removeClass && node.Name == tagName && XmlUtils.IsNodeInDocument(node))
						{
							if (newElement != null)
							{
								XmlUtils.CopyAttributes(node, newElement, XHTMLPreview.ExceptAttributes);
							}
							XmlUtils.RemoveNode(node, false);
						}
					}
				}
				catch
				{
					// A failure stays with this node: its content becomes an error message holding
					// its text, and the loop goes on.
					node.InnerXml = String.Format(DocToHelpUI.Properties.Resources.sXHTMLPreviewErrorElement, node.InnerText);
				}
			}
			return true;
		}

		/// <summary>
		/// Each section element, matched by its lowercase name, becomes a p whose class keeps the
		/// original mixed-case name.
		/// </summary>
		private void ConvertCollapsibleSections(XmlDocument doc)
		{
			string[] names = new string[] { "C1SectionCollapsed", "C1SectionExpanded", "C1SectionEnd" };
			foreach (string name in names)
			{
				XmlNodeList nodeList = doc.SelectNodes("//xhtml:"+name.ToLower(), _nsmgr);
				foreach (XmlNode node in nodeList)
				{
					XmlElement newElement = C1.Win.C1Editor.Internal.XmlNodeHelper.ReplaceNode(node, "p", true) as XmlElement;
					if (newElement != null)
					{
						newElement.SetAttribute("class", name);
					}
				}
			}
		}

		/// <summary>
		/// Links are disabled and the target shown as a tooltip: href "t.htm" with title "Go"
		/// becomes title "Go\nt.htm".
		/// </summary>
		private void ConvertAnchors(XmlDocument doc)
		{
			XmlNodeList nodeList = doc.SelectNodes("//xhtml:a", _nsmgr);
			foreach (XmlNode node in nodeList)
			{
				XmlElement anchor = (node as XmlElement);
				if (anchor != null && anchor.HasAttribute("href"))
				{
					string link = anchor.GetAttribute("href");
					string title = anchor.GetAttribute("title");
					if (!String.IsNullOrEmpty(title))
					{
						link = link.Insert(0, title + "\n");
					}
					anchor.SetAttribute("href", "javascript:void(0)");
					anchor.SetAttribute("title", link);
				}
			}
		}

		/// <summary>
		/// Follows last children down until it reaches text; comments or other node types end the
		/// search with no change.
		/// </summary>
		private void RemoveTailText(XmlElement element, string text)
		{
			XmlNode lastChild = element.LastChild;
			if (lastChild == null)
			{
				return;
			}
			if (lastChild.NodeType == XmlNodeType.Text)
			{
				lastChild.Value = lastChild.Value.Replace(text, "");
			}
			else if (lastChild.NodeType == XmlNodeType.Element)
			{
				RemoveTailText(lastChild as XmlElement, text);
			}
		}

		private bool NeedToRemoveConditionalText(D2HProject project, string properties)
		{
			C1.Util.Properties cp = new C1.Util.Properties();
			cp.Parse(properties, DocToHelp.BehaviorConstants.d2hBehaviorConditionalText);
			return NeedToRemoveConditionalText(project, cp);
		}

		/// <summary>
		/// True means the conditional text must be removed. Empty properties, no active target, or
		/// no platform, target or attribute keys keep it. Each category that is present must match
		/// at least one entry or the text is removed; other keys are ignored.
		/// </summary>
		private bool NeedToRemoveConditionalText(D2HProject project, C1.Util.Properties decodedProperties)
		{
			if (decodedProperties.Count == 0)
			{
				return false;
			}
			D2HTarget target = project.ActiveTarget;
			if (target == null)
			{
				return false;
			}
			C1.Util.Collections.StringList platforms = new C1.Util.Collections.StringList();
			C1.Util.Collections.StringList targets = new C1.Util.Collections.StringList();
			C1.Util.Collections.StringList attributes = new C1.Util.Collections.StringList();
			foreach (DictionaryEntry entry in decodedProperties.All)
			{
				string value = (string)entry.Value;
				// One property value may list several entries, each checked separately.
				string[] splitValues = C1.Util.Decoder.SplitList(value);
				foreach (string splitValue in splitValues)
				{
					if (String.Compare((string)entry.Key, "platform", true) == 0)
					{
						platforms.Add(splitValue);
					}
					else if (String.Compare((string)entry.Key, "target", true) == 0)
					{
						targets.Add(splitValue);
					}
					else if (String.Compare((string)entry.Key, "attribute", true) == 0)
					{
						attributes.Add(splitValue);
					}
				}
			}
			if (platforms.Count == 0 && targets.Count == 0 && attributes.Count == 0)
			{
				return false;
			}
			bool found = true;
			if (platforms.Count > 0)
			{
				found = false;
				foreach (string platform in platforms)
				{
					if (String.Compare(platform, "htmlany", true) == 0 && target.IsHTMLBased() ||
						String.Compare(platform, "online", true) == 0 && target.IsOnline() ||
						String.Compare(platform, "manual", true) == 0 && target.IsManual() ||
						String.Compare(platform, "htmlhelp", true) == 0 && target.Type == TargetType.HtmlHelp ||
						String.Compare(platform, "nethelp", true) == 0 && target.Type == TargetType.NetHelp ||
						String.Compare(platform, "javahelp", true) == 0 && target.Type == TargetType.JavaHelp ||
						String.Compare(platform, "htmlhelp", true) == 0 && target.Type == TargetType.HtmlHelp ||
						String.Compare(platform, "mshelp", true) == 0 && target.Type == TargetType.Help20 ||
						String.Compare(platform, "mhs", true) == 0 && target.Type == TargetType.Help3 ||
						String.Compare(platform, "oraclehelp", true) == 0 && target.Type == TargetType.OracleHelp ||
						String.Compare(platform, "winhelp", true) == 0 && target.Type == TargetType.WinHelp
						)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					return true;
				}
			}
			if (targets.Count > 0)
			{
				found = false;
				foreach (string tg in targets)
				{
					if (String.Compare(tg, target.Name, true) == 0)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					return true;
				}
			}
			if (attributes.Count > 0)
			{
				found = false;
				if (target.Attributes.Count > 0)
				{
					foreach (string att in attributes)
					{
						string[] splitAtt = C1.Util.Decoder.Split(att, ':');
						// Entries that don't split into exactly one name and one value never
						// match.
						if (splitAtt.Length == 2)
						{
							foreach (D2HAttributeMapEntry reg in ((D2HTarget)target).Attributes)
							{
								if (reg.Attribute != null &&
									String.Compare(reg.Attribute.Name, splitAtt[0], true) == 0 &&
									String.Compare(reg.Attribute.Value, splitAtt[1], true) == 0)
								{
									found = true;
									break;
								}
							}
						}
					}
				}
				else if (!String.IsNullOrEmpty(target.AttributeExpression))
				{
					C1.Util.AdvancedCondition cond = new C1.Util.AdvancedCondition(target.AttributeExpression);
					return !cond.IsMatch(attributes.ToArray());
				}
				if (!found)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Lookups are case-insensitive because keys and names are both lowercased; unknown names
		/// produce a formatted message.
		/// </summary>
		private string ReplaceVariable(D2HProject project, string variableName)
		{
			if (_variables == null)
			{
				InitVariables(project);
			}
			if (_variables.ContainsKey(variableName.ToLower()))
			{
				return (string)_variables[variableName.ToLower()];
			}
			return String.Format(DocToHelpUI.Properties.Resources.sXHTMLPreviewNoVariable, variableName);
		}

		/// <summary>
		/// Project variables come first, and for duplicate names the first one kept wins. Variable
		/// documents are then converted into cached XML; each row of an outer table with two or
		/// more cells adds a name from its first cell and markup from its second. Those entries
		/// never override earlier ones and are finally expanded for nested variables.
		/// </summary>
		private void InitVariables(D2HProject project)
		{
			// Assigned before anything else, so the nested Convert calls below find a table and
			// don't start InitVariables again; a failure still leaves an empty table.
			_variables = new Hashtable();
			try
			{
				WaitCursor wCursor = new WaitCursor(D2HMainForm.FindMainForm(), DocToHelpUI.Properties.Resources.sXHTMLPreviewPreparing);
				using (wCursor)
				{
					foreach (D2HVariable var in project.Variables)
					{
						string key = var.Name.ToLower();
						if (!_variables.ContainsKey(key) && !NeedToRemoveConditionalText(project, var.Condition))
						{
							_variables[key] = var.Text;
						}
					}
					if (project.ActiveTarget == null)
					{
						// Without an active target only the project's own variables are used.
						return;
					}
					D2HDocument[] vars = project.Documents.GetVariables(false);
					if (vars.Length == 0)
					{
						return;
					}
					Hashtable tempVariables = new Hashtable();
					XmlDocument tempDoc = new XmlDocument();
					tempDoc.PreserveWhitespace = true;
					tempDoc.XmlResolver = null;
					foreach (D2HDocument doc in project.Documents.GetVariables(false))
					{
						try
						{
							if (!File.Exists(doc.FileName))
							{
								continue;
							}
							string xhtmlFilePath = null;
							string projectTempPath = project.TempPath;
							if (!Directory.Exists(projectTempPath))
							{
								Directory.CreateDirectory(projectTempPath);
							}
							string finalPath = Path.Combine(projectTempPath, "RichTextVariables");
							if (!Directory.Exists(finalPath))
							{
								Directory.CreateDirectory(finalPath);
							}
							// For example, "Vars.docx" with ID 5 is cached as
							// "Vars_5-tb-var-preview.xml".
							xhtmlFilePath = Path.Combine(finalPath, Path.GetFileNameWithoutExtension(doc.FileName) + "_" + doc.ID + "-tb-var-preview.xml");
							string errors = null;
							// The cache is rebuilt when missing or older than the source document;
							// a failed conversion skips that document.
							bool isCacheInvalid = !File.Exists(xhtmlFilePath) || File.GetLastWriteTime(xhtmlFilePath) < File.GetLastWriteTime(doc.FileName);
							if (isCacheInvalid &&
								!XHTMLConverterSupport.Convert(project, doc.FileName, xhtmlFilePath,
								doc.Type, ConvertingOriginalFileActionMode.Leave, null, ref errors, true)
								)
							{
								continue;
							}
							C1.Util.XHTMLUtils.LoadDocument(tempDoc, xhtmlFilePath);
							XmlElement docElement = tempDoc.DocumentElement;
							if (docElement == null)
							{
								continue;
							}
							XmlNamespaceManager nsmgr = new XmlNamespaceManager(tempDoc.NameTable);
							nsmgr.AddNamespace("xhtml", docElement.NamespaceURI);
							XmlNodeList tables = tempDoc.SelectNodes("//xhtml:table", nsmgr);
							foreach (XmlElement table in tables)
							{
								// Tables nested inside a cell belong to a variable's value, not to
								// the variable list.
								if (IsInnerTable(table))
								{
									continue;
								}
								// Rows are taken both directly under the table and under tbody.
								XmlNodeList rowNodes = table.SelectNodes("xhtml:tr | xhtml:tbody/xhtml:tr", nsmgr);
								foreach (XmlElement row in rowNodes)
								{
									XmlNodeList cellNodes = row.SelectNodes("xhtml:td | xhtml:th", nsmgr);
									if (cellNodes.Count >= 2)
									{
										string name = Util.ClearText((cellNodes[0].InnerText ?? "").ToLower());
										if (!String.IsNullOrEmpty(name) &&
											!_variables.ContainsKey(name) &&
											!tempVariables.ContainsKey(name)
											)
										{
											// Separate paragraphs would otherwise run together
											// once the value sits inside a span.
											CorrectParagraphs(cellNodes[1] as XmlElement, nsmgr);
											tempVariables[name] = Util.ClearText(cellNodes[1].InnerXml);
										}
									}
								}
							}
						}
						catch
						{
						}
					}
					// Raw values are merged first, so nested references resolve during the
					// expansion below.
					foreach (string key in tempVariables.Keys)
					{
						_variables[key] = tempVariables[key];
					}
					foreach (string key in tempVariables.Keys)
					{
						string val = (string)tempVariables[key];
						// Wrapping in a span makes the value one parseable element; tempDoc is
						// reused for each value.
						tempDoc.LoadXml("<span>" + val + "</span>");
						XmlElement el = tempDoc.FirstChild as XmlElement;
						if (el != null)
						{
							// Runs passes 0 to MaxNestingVariableLevel and stops once a pass
							// replaces no variable. Two variables that name each other keep
							// matching until the last pass, where ConvertNodes shows the
							// dead-cycle message.
							for (int i = 0; i <= MaxNestingVariableLevel; ++i)
							{
								bool hasNestedVariables = false;
								Convert(project, tempDoc, el, ref hasNestedVariables, i);
								if (!hasNestedVariables)
								{
									break;
								}
							}
							// The stored value becomes the expanded markup.
							_variables[key] = el.InnerXml;
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Walks up the ancestors: reaching body first means an outer table, reaching td or th
		/// first means nested, and running out of elements means outer.
		/// </summary>
		private bool IsInnerTable(XmlElement element)
		{
			XmlNode parent = element.ParentNode;
			if (parent != null && parent.NodeType == XmlNodeType.Element)
			{
				string strParent = ((XmlElement)parent).Name;
				if (String.Compare(strParent, "body", true) == 0)
				{
					return false;
				}
				if (String.Compare(strParent, "th", true) == 0 ||
					String.Compare(strParent, "td", true) == 0)
				{
					return true;
				}
				return IsInnerTable((XmlElement)parent);
			}
			return false;
		}

		private void CorrectParagraphs(XmlElement element, XmlNamespaceManager nsmgr)
		{
			// The union yields paragraphs and h1 to h5 headings in document order, and the first
			// one gets no break.
			XmlNodeList paragraphs = element.SelectNodes(".//xhtml:p | .//xhtml:h1 | .//xhtml:h2 | .//xhtml:h3 | .//xhtml:h4 | .//xhtml:h5", nsmgr);
			int i = 0;
			foreach (XmlElement p in paragraphs)
			{
				if (i > 0)
				{
					p.PrependChild(p.OwnerDocument.CreateElement("br", p.NamespaceURI));
				}
				i++;
			}
		}

		// private members
		private Hashtable _variables;
		/// <summary>
		/// Created in Convert(string) before any other method runs a query; the variable expansion
		/// passes reuse it.
		/// </summary>
		private XmlNamespaceManager _nsmgr;
		/// <summary>
		/// Attributes not copied onto link wrappers, which set their own href and title.
		/// </summary>
		static readonly List<string> ExceptAttributes = new List<string>(new string[] { "href", "title" });
		/// <summary>
		/// Bounds nested variable expansion, both as the top pass number and as the level at which
		/// the dead-cycle message replaces a value.
		/// </summary>
		const int MaxNestingVariableLevel = 10;
	}
}
