/*
 * Numbers the behavior kinds 0 to 16, with 0 meaning none.
 */
using System.Runtime.CompilerServices;

namespace DocToHelp
{
    public enum BehaviorConstants
    {
        // Fields
        d2hBehaviorNone = 0,
        d2hBehaviorContextIDString = 1,
        d2hBehaviorGroup = 2,
        d2hBehaviorTopicLink = 3,
        d2hBehaviorGroupLink = 4,
        d2hBehaviorKeywordLink = 5,
        d2hBehaviorLinkTag = 6,
        d2hBehaviorContextID = 7,
        /// <summary>
        /// TargetPlatformAttribute shares this value. Because of that, ToString on 8 may give
        /// either name, and a switch cannot have case labels for both.
        /// </summary>
        d2hBehaviorConditionalText = 8,
        d2hBehaviorContentsTitle = 9,
        d2hBehaviorTopicProperties = 10,
        d2hBehaviorKeyword = 11,
        d2hBehaviorInlineExpand = 12,
        d2hBehaviorInlinePopup = 13,
        d2hBehaviorInlineText = 14,
        d2hBehaviorInlineDropdown = 15,
        d2hBehaviorVariable = 16,
        // The behavior whose properties are target, platform and attribute: conditional text.
        TargetPlatformAttribute = d2hBehaviorConditionalText
    }
}
