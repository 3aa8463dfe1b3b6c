/*
 * Manages the project's styles table as a collection of D2HStyle items, giving each new style
 * default behaviour flags chosen from its level and looking styles up by name, HTML name, level,
 * built-in number or topic type. Deleting or clearing styles also removes their extender data.
 * Glossary helpers find the definition style by a localized name or a fixed value and then the
 * heading styles tied to it through extenders. On import, each style element is matched by
 * built-in number, Word built-in number or name, and one call takes either topic types or other
 * styles depending on the importer's state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace DocToHelpUI
{
    [D2HExportClass("styles", CollectionFlag = ExportImportCollections.Styles)]
    public class D2HStyleCollection : D2HCollection<D2HStyle>
    {
        public D2HStyleCollection(D2HProject project)
            : base(project, "styles")
        {}

        /// <summary>
        /// Flags are set from the level after the style is in the list. Example: level 3 (range 1
        /// to 9) turns on AutoNavigate, NonScrolling, AutoContextId and AutoLink; level 11 only
        /// AutoContextId and AutoLink; level 99 Private and AutoLink; other levels such as 0 or 10
        /// leave all of them off. AutoGlossaryLinks always starts off.
        /// </summary>
        public D2HStyle Add(string name, int level)
        {
            SmartDataRow row = NewRow();
            D2HStyle style = new D2HStyle(row);

            style.Name = name;
            style.Level = level;

            Add(style);

            bool navigateLevel = (level > 0 && level < 10);
            bool contextLevel = (level == 11);
            bool privateLevel = (level == 99);
            bool visibleLevel = navigateLevel || contextLevel || privateLevel;

            style.AutoNavigate = navigateLevel;
            style.Private = privateLevel;
            style.NonScrolling = navigateLevel;
            style.AutoContextId = navigateLevel || contextLevel;
            style.AutoLink = visibleLevel;
            style.AutoGlossaryLinks = false;

            // Only topic-type and paragraph styles get an HTML name here, and Type is read after
            // Level has been set.
            if (style.Type == StyleType.TopicType || style.Type == StyleType.Paragraph)
                style.CreateHtmlName(true);

            return style;
        }

        public D2HStyle Add(string name, StyleType type)
        {
            // Maps a type to a level: TopicType to 99, Character to 0 and any other type to 10, so
            // for example a paragraph style starts with no flags on.
            return Add(name, type == StyleType.TopicType ? 99 : type == StyleType.Character ? 0 : 10);
        }

        public override bool Delete(D2HStyle item)
        {
            // Styles are always deleted together with their extender data.
            return Delete(item, true);
        }

        public void Clear()
        {
            // Goes from the end down so that each deletion does not shift items still to be
            // visited.
            for (int i = Count - 1; i >= 0; i--)
                Delete(this[i]);
        }

        public bool Contains(string name)
        {
            return Contains(name, false);
        }

        public bool Contains(string name, bool isHtmlName)
        {
            return Find(name, isHtmlName) != null;
        }

        public D2HStyle Find(string name)
        {
            return Find(name, false);
        }

        public D2HStyle Find(string name, bool isHtmlName)
        {
            // The name is placed inside single quotes in the filter expression.
            string filterFormat = isHtmlName ? "[htmlname]='{0}'" : "[name]='{0}'";
            return Find(filterFormat, new object[] { name, });
        }

        public D2HStyle Find(int level, bool midTopic)
        {
            // midtopic is stored as -1 for true and 0 for false.
            return Find("[level]={0} and [midtopic]={1}", new object[]
                          {
                              level,
                              midTopic ? -1 : 0
                          });
        }

        public D2HStyle[] FindAll(D2HStyle topicType)
        {
            // The ID of each extender GetItems returns is looked up as a style key; the cast to
            // object picks the primary-key Find over Find(string), and IDs with no style are left
            // out.
            D2HExtender[] extenders = Project.Extenders.GetItems("styles", "topictype", topicType.ID);
            List<D2HStyle> result = new List<D2HStyle>();

            foreach (D2HExtender extender in extenders)
            {
                D2HStyle style = base.Find((object)extender.ID);

                if (style != null)
                    result.Add(style);
            }

            D2HStyle[] styles = new D2HStyle[result.Count];
            result.CopyTo(styles);

            return styles;
        }

        public D2HStyle GetGlossaryTermDefinition()
        {
            // look for a named style first
            D2HStyle style = Find(DocToHelpUI.Properties.Resources.sGlossaryTermDefinition);

            if (style != null)
                return style;

            // then for a HTML Help known style
            return Find(Const.D2HValues.GlossaryTermDefinition);
        }

        public D2HStyle[] GetGlossaryTermHeadings()
        {
            D2HStyle def = GetGlossaryTermDefinition();

            // Without a definition style the result is an empty array, not null.
            if (def == null)
                return new D2HStyle[0];

            return FindAll(def);
        }

        public D2HStyle GetGlossaryTermHeading()
        {
            // Prefers a heading style with automatic glossary links and falls back to one without.
            D2HStyle style = GetGlossaryTermHeading(true);

            if (style == null)
                style = GetGlossaryTermHeading(false);

            return style;
        }

        public D2HStyle GetGlossaryTermHeading(bool autoLinks)
        {
            D2HStyle def = GetGlossaryTermDefinition();

            if (def == null)
                return null;

            // Returns the first match in extender order.
            foreach (D2HStyle style in FindAll(def))
                if (style.AutoGlossaryLinks == autoLinks)
                    return style;

            return null;
        }

        /// <summary>
        /// Clear this collection.
        /// </summary>
        /// <param name="publicOnly">If true, private styles are kept.</param>
        public void Clear(bool publicOnly)
        {
            if (!publicOnly)
            {
                Clear();
                return;
            }

            int i = 0;

            // i moves on only past a kept private style, because Delete shifts the next item down
            // into slot i.
            while (i < Count)
            {
                if (!Items[i].Private)
                    Delete(Items[i]);
                else
                    i++;
            }
        }

        public IEnumerable GetPublic()
        {
            foreach (D2HStyle style in this)
                if (!style.Private)
                    yield return style;
        }

        public IEnumerable GetPrivate()
        {
            foreach (D2HStyle style in this)
                if (style.Private)
                    yield return style;
        }

        public override D2HStyle FindByName(string styleName)
        {
            // Used by the base import for key lookups.
            return Find("[name]='{0}'", new object[] { styleName });
        }

        public D2HStyle FindByWordBuiltIn(int index)
        {
            // The number is compared as quoted text in the filter.
            return Find("[wordbuiltin]='{0}'", new object[] { index });
        }

        public D2HStyle FindByBuiltIn(int index)
        {
            return Find("[builtin]='{0}'", new object[] { index });
        }

        public override D2HStyle FromXmlProcessCollectionItem(D2HImporter importer, XmlNode subNode)
        {
            PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(typeof (D2HStyle));
            // The export leaves out a type at its default (Character), so a missing type is no topic type.
            XmlAttribute typeNode = subNode.Attributes[D2HExporter.CreatePropertyName(typeof (D2HStyle), ExportSpecialName.ExportType)];
            bool isTopicType = typeNode != null && typeNode.Value == "TopicType";

            // A style element is taken only when its topic-type status matches the importer's
            // ImportingTopicType; all others return null, so a single call takes either topic
            // types or other styles, never both.
            if ((importer.ImportingTopicType && isTopicType != false)
                || (!importer.ImportingTopicType && !isTopicType))
            {
                D2HStyle style;
                string name = subNode.Attributes[D2HExporter.CreatePropertyName(typeof (D2HStyle), ExportSpecialName.Key1)].Value;
                XmlAttribute node = subNode.Attributes[D2HExporter.CreatePropertyName(typeof (D2HStyle), ExportSpecialName.BuiltIn)];
                // Lookup order: a nonzero builtin attribute matches by FindByBuiltIn, else a
                // nonzero wordbuiltin attribute matches by FindByWordBuiltIn, else the name is
                // used. Example: no builtin and wordbuiltin "5" lead to FindByWordBuiltIn(5).
                int builtIn = (node != null) ? Convert.ToInt32(node.Value) : 0;

                // built-in style
                if (builtIn == 0)
                {
                    node = subNode.Attributes[D2HExporter.CreatePropertyName(typeof (D2HStyle), ExportSpecialName.WordBuiltIn)];
                    builtIn = (node != null) ? Convert.ToInt32(node.Value) : 0;

                    // get style for same name
                    if (builtIn == 0)
                    {
                        style = FindByName(name);
                    }
                    else
                    {
                        style = FindByWordBuiltIn(builtIn);
                    }
                }
                else
                {
                    // get style for same name
                    if (builtIn == 0)
                    {
                        style = FindByName(name);
                    }
                    else
                    {
                        style = FindByBuiltIn(builtIn);
                    }
                }

                // add new one
                if (style == null)
                {
                    style = new D2HStyle();
                    // The row comes from NewRow, so in a shared project the new style is
                    // timestamped like other additions.
                    style.DataRow = NewRow();
                    style.Name = name;
                    Add(style);
                }
                // or overwrite old one
                else
                {
                    // Without Overwrite an existing style is left alone; with it, a style matched
                    // by a built-in number also takes the imported name.
                    if ((importer.CollectionFlags & ExportImportCollections.Overwrite) != ExportImportCollections.Overwrite)
                        return null;

                    style.Name = name;
                }

                style.FromXml(importer, subNode);
                return style;
            }

            return null;
        }

        public override ExportImportCollections GetCollectionFlag()
        {
            // Only public styles count, so a collection holding private styles alone reports None.
            IEnumerator iEnum = GetPublic().GetEnumerator();

            if (!iEnum.MoveNext())
                return ExportImportCollections.None;

            return D2HExporter.GetCollectionFlag(GetType());
        }
    }
}
