using System;
using System.Collections.Generic;

namespace CSSEditor.CSSModel
{
    /// <summary>
    /// A node of the style groups tree (CssStyleFactory.GetStyleGroupingTree): a group, named by its
    /// path ("a/b"), or one style rule of the group above it.
    /// </summary>
    public class StyleGroupingTreeNode
    {
        private readonly StyleGroupingTreeNodeType _nodeType;
        private readonly string _name;
        private readonly StyleRule _styleRule;
        private readonly StyleGroupingTreeNode _parentNode;
        private readonly List<StyleGroupingTreeNode> _childNodes = new List<StyleGroupingTreeNode>();

        public StyleGroupingTreeNode(string styleGroup, StyleGroupingTreeNode parentNode)
        {
            _nodeType = StyleGroupingTreeNodeType.StyleGroup;
            _name = styleGroup;
            _parentNode = parentNode;
        }

        public StyleGroupingTreeNode(StyleRule styleRule, StyleGroupingTreeNode parentNode)
        {
            _nodeType = StyleGroupingTreeNodeType.StyleRule;
            _name = styleRule.GetDisplayString();
            _styleRule = styleRule;
            _parentNode = parentNode;
        }

        public void AddChildNode(StyleGroupingTreeNode childNode)
        {
            _childNodes.Add(childNode);
        }

        /// <summary>
        /// Sorts the tree below this node: groups before style rules, each by name.
        /// </summary>
        public void ArrangeChildNodes()
        {
            _childNodes.Sort(delegate(StyleGroupingTreeNode x, StyleGroupingTreeNode y)
            {
                return x._nodeType != y._nodeType
                    ? (x._nodeType == StyleGroupingTreeNodeType.StyleGroup ? -1 : 1)
                    : string.Compare(x._name, y._name, StringComparison.CurrentCultureIgnoreCase);
            });
            foreach (StyleGroupingTreeNode childNode in _childNodes)
            {
                childNode.ArrangeChildNodes();
            }
        }
    }
}
