namespace C1.D2H.Gui.Themes {
    using System;
    
    
    public partial class Data : global::System.Data.DataSet {
        
        
        public partial class BackgroundRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUsePictureNull() {
                this[this.tableBackground.UsePictureColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPictureNull() {
                return this.IsNull(this.tableBackground.PictureColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPictureNull() {
                this[this.tableBackground.PictureColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRepeatNull() {
                return this.IsNull(this.tableBackground.RepeatColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRepeatNull() {
                this[this.tableBackground.RepeatColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOnlyBodyNull() {
                return this.IsNull(this.tableBackground.OnlyBodyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOnlyBodyNull() {
                this[this.tableBackground.OnlyBodyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseBtnColorNull() {
                return this.IsNull(this.tableBackground.UseBtnColorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseBtnColorNull() {
                this[this.tableBackground.UseBtnColorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBtnColorNull() {
                return this.IsNull(this.tableBackground.BtnColorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBtnColorNull() {
                this[this.tableBackground.BtnColorColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LayoutRow : global::System.Data.DataRow {
            
            private LayoutDataTable tableLayout;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LayoutRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLayout = ((LayoutDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Node {
                get {
                    return ((string)(this[this.tableLayout.NodeColumn]));
                }
                set {
                    this[this.tableLayout.NodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Location {
                get {
                    try {
                        return ((int)(this[this.tableLayout.LocationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Location\' in table \'Layout\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLayout.LocationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Height {
                get {
                    try {
                        return ((string)(this[this.tableLayout.HeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Height\' in table \'Layout\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLayout.HeightColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HeightType {
                get {
                    try {
                        return ((string)(this[this.tableLayout.HeightTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HeightType\' in table \'Layout\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLayout.HeightTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Nonscrolling {
                get {
                    try {
                        return ((bool)(this[this.tableLayout.NonscrollingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Nonscrolling\' in table \'Layout\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLayout.NonscrollingColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Alignment {
                get {
                    try {
                        return ((string)(this[this.tableLayout.AlignmentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Alignment\' in table \'Layout\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLayout.AlignmentColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IncludeTitle {
                get {
                    try {
                        return ((bool)(this[this.tableLayout.IncludeTitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IncludeTitle\' in table \'Layout\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLayout.IncludeTitleColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Width {
                get {
                    try {
                        return ((string)(this[this.tableLayout.WidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Width\' in table \'Layout\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLayout.WidthColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WidthType {
                get {
                    try {
                        return ((string)(this[this.tableLayout.WidthTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WidthType\' in table \'Layout\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLayout.WidthTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HighlightUse {
                get {
                    try {
                        return ((bool)(this[this.tableLayout.HighlightUseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HighlightUse\' in table \'Layout\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLayout.HighlightUseColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HighlightColor {
                get {
                    try {
                        return ((string)(this[this.tableLayout.HighlightColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HighlightColor\' in table \'Layout\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLayout.HighlightColorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLocationNull() {
                return this.IsNull(this.tableLayout.LocationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLocationNull() {
                this[this.tableLayout.LocationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHeightNull() {
                return this.IsNull(this.tableLayout.HeightColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHeightNull() {
                this[this.tableLayout.HeightColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHeightTypeNull() {
                return this.IsNull(this.tableLayout.HeightTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHeightTypeNull() {
                this[this.tableLayout.HeightTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNonscrollingNull() {
                return this.IsNull(this.tableLayout.NonscrollingColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNonscrollingNull() {
                this[this.tableLayout.NonscrollingColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAlignmentNull() {
                return this.IsNull(this.tableLayout.AlignmentColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAlignmentNull() {
                this[this.tableLayout.AlignmentColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIncludeTitleNull() {
                return this.IsNull(this.tableLayout.IncludeTitleColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIncludeTitleNull() {
                this[this.tableLayout.IncludeTitleColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWidthNull() {
                return this.IsNull(this.tableLayout.WidthColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWidthNull() {
                this[this.tableLayout.WidthColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWidthTypeNull() {
                return this.IsNull(this.tableLayout.WidthTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWidthTypeNull() {
                this[this.tableLayout.WidthTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHighlightUseNull() {
                return this.IsNull(this.tableLayout.HighlightUseColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHighlightUseNull() {
                this[this.tableLayout.HighlightUseColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHighlightColorNull() {
                return this.IsNull(this.tableLayout.HighlightColorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHighlightColorNull() {
                this[this.tableLayout.HighlightColorColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CommandRow : global::System.Data.DataRow {
            
            private CommandDataTable tableCommand;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CommandRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCommand = ((CommandDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Node {
                get {
                    return ((string)(this[this.tableCommand.NodeColumn]));
                }
                set {
                    this[this.tableCommand.NodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Style {
                get {
                    try {
                        return ((int)(this[this.tableCommand.StyleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Style\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.StyleColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseSystem {
                get {
                    try {
                        return ((bool)(this[this.tableCommand.UseSystemColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseSystem\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.UseSystemColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Visited {
                get {
                    try {
                        return ((string)(this[this.tableCommand.VisitedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Visited\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.VisitedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Unvisited {
                get {
                    try {
                        return ((string)(this[this.tableCommand.UnvisitedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Unvisited\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.UnvisitedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Rollover {
                get {
                    try {
                        return ((string)(this[this.tableCommand.RolloverColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Rollover\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.RolloverColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OpenPicture {
                get {
                    try {
                        return ((string)(this[this.tableCommand.OpenPictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OpenPicture\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.OpenPictureColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClosePicture {
                get {
                    try {
                        return ((string)(this[this.tableCommand.ClosePictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClosePicture\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.ClosePictureColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NormalPicture {
                get {
                    try {
                        return ((string)(this[this.tableCommand.NormalPictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NormalPicture\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.NormalPictureColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableCommand.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string VisitedColor {
                get {
                    try {
                        return ((string)(this[this.tableCommand.VisitedColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VisitedColor\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.VisitedColorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UnvisitedColor {
                get {
                    try {
                        return ((string)(this[this.tableCommand.UnvisitedColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UnvisitedColor\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.UnvisitedColorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RolloverColor {
                get {
                    try {
                        return ((string)(this[this.tableCommand.RolloverColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RolloverColor\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.RolloverColorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Normal {
                get {
                    try {
                        return ((string)(this[this.tableCommand.NormalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Normal\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.NormalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NormalColor {
                get {
                    try {
                        return ((string)(this[this.tableCommand.NormalColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NormalColor\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.NormalColorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool InheritName {
                get {
                    try {
                        return ((bool)(this[this.tableCommand.InheritNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InheritName\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.InheritNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ButtonStyle {
                get {
                    if (this.IsButtonStyleNull()) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCommand.ButtonStyleColumn]));
                    }
                }
                set {
                    this[this.tableCommand.ButtonStyleColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Custom {
                get {
                    try {
                        return ((bool)(this[this.tableCommand.CustomColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Custom\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.CustomColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Action {
                get {
                    try {
                        return ((string)(this[this.tableCommand.ActionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Action\' in table \'Command\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommand.ActionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStyleNull() {
                return this.IsNull(this.tableCommand.StyleColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStyleNull() {
                this[this.tableCommand.StyleColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseSystemNull() {
                return this.IsNull(this.tableCommand.UseSystemColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseSystemNull() {
                this[this.tableCommand.UseSystemColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVisitedNull() {
                return this.IsNull(this.tableCommand.VisitedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVisitedNull() {
                this[this.tableCommand.VisitedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUnvisitedNull() {
                return this.IsNull(this.tableCommand.UnvisitedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUnvisitedNull() {
                this[this.tableCommand.UnvisitedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRolloverNull() {
                return this.IsNull(this.tableCommand.RolloverColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRolloverNull() {
                this[this.tableCommand.RolloverColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOpenPictureNull() {
                return this.IsNull(this.tableCommand.OpenPictureColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOpenPictureNull() {
                this[this.tableCommand.OpenPictureColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClosePictureNull() {
                return this.IsNull(this.tableCommand.ClosePictureColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClosePictureNull() {
                this[this.tableCommand.ClosePictureColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNormalPictureNull() {
                return this.IsNull(this.tableCommand.NormalPictureColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNormalPictureNull() {
                this[this.tableCommand.NormalPictureColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableCommand.NameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableCommand.NameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVisitedColorNull() {
                return this.IsNull(this.tableCommand.VisitedColorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVisitedColorNull() {
                this[this.tableCommand.VisitedColorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUnvisitedColorNull() {
                return this.IsNull(this.tableCommand.UnvisitedColorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUnvisitedColorNull() {
                this[this.tableCommand.UnvisitedColorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRolloverColorNull() {
                return this.IsNull(this.tableCommand.RolloverColorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRolloverColorNull() {
                this[this.tableCommand.RolloverColorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNormalNull() {
                return this.IsNull(this.tableCommand.NormalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNormalNull() {
                this[this.tableCommand.NormalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNormalColorNull() {
                return this.IsNull(this.tableCommand.NormalColorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNormalColorNull() {
                this[this.tableCommand.NormalColorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInheritNameNull() {
                return this.IsNull(this.tableCommand.InheritNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInheritNameNull() {
                this[this.tableCommand.InheritNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsButtonStyleNull() {
                return this.IsNull(this.tableCommand.ButtonStyleColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetButtonStyleNull() {
                this[this.tableCommand.ButtonStyleColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustomNull() {
                return this.IsNull(this.tableCommand.CustomColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustomNull() {
                this[this.tableCommand.CustomColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActionNull() {
                return this.IsNull(this.tableCommand.ActionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActionNull() {
                this[this.tableCommand.ActionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonRow[] GetButtonRows() {
                return ((ButtonRow[])(this.GetChildRows(this.Table.ChildRelations["CommandButtons"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class InternalRow : global::System.Data.DataRow {
            
            private InternalDataTable tableInternal;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InternalRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableInternal = ((InternalDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Predefined {
                get {
                    try {
                        return ((bool)(this[this.tableInternal.PredefinedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Predefined\' in table \'Internal\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInternal.PredefinedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPredefinedNull() {
                return this.IsNull(this.tableInternal.PredefinedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPredefinedNull() {
                this[this.tableInternal.PredefinedColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class WindowsRow : global::System.Data.DataRow {
            
            private WindowsDataTable tableWindows;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal WindowsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWindows = ((WindowsDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableWindows.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'Windows\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWindows.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    try {
                        return ((string)(this[this.tableWindows.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'Windows\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWindows.ValueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableWindows.NameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableWindows.NameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableWindows.ValueColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableWindows.ValueColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AlignmentRow : global::System.Data.DataRow {
            
            private AlignmentDataTable tableAlignment;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AlignmentRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAlignment = ((AlignmentDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableAlignment.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'Alignment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAlignment.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    try {
                        return ((string)(this[this.tableAlignment.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'Alignment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAlignment.ValueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableAlignment.NameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableAlignment.NameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableAlignment.ValueColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableAlignment.ValueColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class IncludeFileRow : global::System.Data.DataRow {
            
            private IncludeFileDataTable tableIncludeFile;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IncludeFileRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableIncludeFile = ((IncludeFileDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Node {
                get {
                    try {
                        return ((string)(this[this.tableIncludeFile.NodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Node\' in table \'IncludeFile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIncludeFile.NodeColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
