/*
 * Two shared instances of CssStyleBehaviour plug character and paragraph CSS styles into
 * C1Editor's style-applying process through IApplyStyleBehaviour. BeforeApplying has to run first,
 * because it creates the node list that StyleApplied adds to. StyleApplying can veto or change the
 * action for each node. For character styles, AfterApplying merges neighbouring collected nodes
 * that have the same name. The instances are static, so their fields are shared by every use.
 */
using System;
using System.Collections.Generic;
using C1.Win.C1Editor;
using System.Xml;
using DocToHelpUI;
using C1.Win.C1Editor.Internal;

namespace DocToHelpUI
{
	internal static class DefaultD2HBehaviours
	{
		public static readonly IApplyStyleBehaviour CharacterCssStyleBehaviour = new CssStyleBehaviour(CSSEditor.CSSModel.StyleType.Character);
		public static readonly IApplyStyleBehaviour ParagraphCssStyleBehaviour = new CssStyleBehaviour(CSSEditor.CSSModel.StyleType.Paragraph);

		internal class CssStyleBehaviour : IApplyStyleBehaviour {
			#region ** fields

			private readonly NodeCheckingConditionDelegate _nodeCheckingCondition;
			private CSSEditor.CSSModel.StyleType _styleType;
			private readonly bool _isInline;

			private List<XmlNode> _nodes;
			private bool _isChanged;

			#endregion

			#region ctor
			/// <summary>
			/// Character styles accept only inline elements, and paragraph styles accept only block
			/// elements that are not empty elements. For Any, the condition stays null;
			/// StyleApplying returns before it would be used. Any other value throws.
			/// </summary>
			public CssStyleBehaviour(CSSEditor.CSSModel.StyleType styleType) {
				_isChanged = false;
				_styleType = styleType;
				switch (styleType) {
					case CSSEditor.CSSModel.StyleType.Character:
						_isInline = true;
						_nodeCheckingCondition = IsInlineElement;
						break;
					case CSSEditor.CSSModel.StyleType.Paragraph:
						_isInline = false;
						_nodeCheckingCondition = IsNonEmptyBlockElement;
						break;
					case CSSEditor.CSSModel.StyleType.Any:
						return;
					default:
						throw new ArgumentException();
				}
			}
			#endregion

			#region property

			public bool IsChanged
			{
				get { return _isChanged; }
			}
			#endregion

			#region IApplyStyleBehaviour members

			public void BeforeApplying() {
				_nodes = new List<XmlNode>();
			}

			public void StyleApplying(XmlNode node, ref ApplyStyleAction action) {
				if (node == null) {
					throw new ArgumentNullException("node");
				}

				if (_styleType == CSSEditor.CSSModel.StyleType.Any) {
					return;
				}

				// An element node being styled, or any node under ToggleStyle, must pass the
				// condition, or it is skipped. For paragraph styles, a text node reached by
				// ExpandSelection gets None instead.
				if ((node.NodeType == XmlNodeType.Element && action == ApplyStyleAction.ApplyStyle) ||
					action == ApplyStyleAction.ToggleStyle) {

					if (!_nodeCheckingCondition(node)) {
						action = ApplyStyleAction.Skip;
						return;
					}
				} else if (node.NodeType == XmlNodeType.Text && action == ApplyStyleAction.ExpandSelection && !_isInline) {
						action = ApplyStyleAction.None;
				}
			}

			public void OnValidate(ref bool validate) {
			}

			public void StyleApplied(XmlNode node, ApplyStyleAction action) {
				// Only nodes with these four actions are collected for merging, but every call
				// marks the behaviour as changed.
				if (action == ApplyStyleAction.ApplyStyle || action == ApplyStyleAction.RemoveStyle || 
					action == ApplyStyleAction.ChangeStyle || action == ApplyStyleAction.ExpandSelection) {
					_nodes.Add(node);
				}

				_isChanged = true;
			}

			public void AfterApplying() {
				if (_isInline) {
					XmlUtils.MergeNeighbourNodesWithSameName(_nodes, true);
				}
			}
			#endregion

			#region private members

			private bool IsInlineElement(XmlNode node) {
				return node != null && node.NodeType == XmlNodeType.Element && Common.StandardInlineXHTMLElements.Contains(node.Name);
			}

			private bool IsNonEmptyBlockElement(XmlNode node) {
				bool result = false;

				if (node != null && node.NodeType == XmlNodeType.Element) {
					// "col" is accepted, compared case-insensitively, whatever the two element
					// lists contain.
					result = string.Compare(node.Name, "col", true) == 0 || 
						(!Common.StandardInlineXHTMLElements.Contains(node.Name) && !Common.StandardEmptyXHTMLElements.Contains(node.Name));
				}

				return result;
			}
			
			#endregion

			#region Private delegate

			private delegate bool NodeCheckingConditionDelegate(XmlNode node);
			#endregion
		}
	}
}
