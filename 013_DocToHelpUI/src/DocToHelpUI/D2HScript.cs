/*
 * Wraps a data row that holds one named script, reading and writing its code, language type,
 * folder and private and suppress-default flags through GetValue and SetValue by column name. The
 * Name setter trims and validates the new name against the project's Scripts collection, and
 * raises NameChanged only when the stored name actually changes. CopyTo pushes all six values onto
 * another script. ToXml leaves out private scripts unless the exporter runs in internal mode. A
 * static image list, built on first use, supplies the icon stored under ImageKey.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	#region D2HScript Class

	[TypeConverter(typeof(D2HScriptConverter))]
	[D2HExportClass("script")]
    public class D2HScript : DataRowWrapper, IComparable
	{
        public D2HScript()
        {}

        public D2HScript(SmartDataRow dr)
            : base(dr)
        { }

        // NameChanged event
        public event EventHandler NameChanged;

        [D2HExport(PropertyOrder = 0, SpecialName = ExportSpecialName.Key1)]
        public string Name
        {
            get
            {
                return (string)GetValue("name");
            }
            set
            {
                // validate
                if (value == null)
                    throw new ArgumentException(Resources.sInvalidScriptName);
                // Trimming before the checks means an all-whitespace name is rejected as empty,
                // and " a " is stored as "a".
                value = value.Trim();
                if (value == string.Empty)
                    throw new ArgumentException(Resources.sInvalidScriptName);
                // Setting the current name again returns early, so no uniqueness check runs and no
                // NameChanged event fires.
                if (value == this.Name)
                    return;
                // make sure it's unique
                if (this.Project.Scripts.Contains(value))
                    throw new ArgumentException(string.Format(Resources.sScriptMustBeUnique, value));

                SetValue("name", value);
                OnNameChanged(EventArgs.Empty);
            }
        }

        [D2HExportAsElement]
		public string Code
		{
			get
			{
                return (string)GetValue("script", string.Empty);
			}
			set
			{
                SetValue("script", value);
            }
		}

        [D2HExport(ExportMode.Internal)]
		public bool Private
		{
			get
			{
                return (bool)GetValue("private");
			}
		}

		public bool SuppressDefault
		{
			get
			{
                return (bool)GetValue("suppressdefault");
			}
			set
			{
                SetValue("suppressdefault", value);
            }
		}

		public ScriptType Type
		{
			get
			{
                return (ScriptType)GetValue("type", ScriptType.VB);
			}
			set
			{
                SetValue("type", value);
            }
		}

        public string Folder
        {
            get
            {
                return (string)GetValue("folder", string.Empty);
            }
            set
            {
                SetValue("folder", value);
            }
        }

		public override string ToString()
		{
            return this.Name;
		}

		public void CopyTo(D2HScript script)
		{
            if (script == null)
                return;
            // Name goes through the validating setter, so this throws if the target's project
            // already holds another script with this name.
            script.Name = this.Name;
            script.Type = this.Type;
            script.SuppressDefault = this.SuppressDefault;
            script.Code = this.Code;
            script.Folder = this.Folder;
            // Private has no setter, so the flag is written straight to the row.
            script.SetValue("private", this.Private);
		}

        public override void ToXml(XmlWriter writer)
        {
            // A private script writes nothing at all in any mode other than Internal.
            if (D2HExporter.Mode == ExportMode.Internal || !this.Private)
                base.ToXml(writer);
        }


        #region events

        protected virtual void OnNameChanged(EventArgs e)
        {
            if (this.NameChanged != null)
                this.NameChanged(this, e);
        }

        #endregion

        #region image list
        private static ImageList _images;
        public static readonly string ImageKey = "Script";
        public static ImageList GetImageList()
        {
            // The list is created on the first call and the same instance is returned to every
            // later caller.
            if (_images == null)
            {
                _images = new ImageList() { ColorDepth = ColorDepth.Depth32Bit };
                var imgs = _images.Images;
                imgs.Add(D2HScript.ImageKey, Resources.AssocScript);
                
            }
            return _images;
        }
        public virtual string GetImageKey()
        {
            return ImageKey;
        }
        #endregion
    }

	#endregion
}
