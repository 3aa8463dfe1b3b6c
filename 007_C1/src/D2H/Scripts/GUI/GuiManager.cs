using System;
using System.Windows.Forms;

namespace C1.D2H.Scripts.GUI
{
	/// <summary>
	/// The main program's entry to the scripts: it builds the ScriptsManager over the host's
	/// callbacks, with the script types of the Scripts folder loaded, and adds script entries by
	/// type id.
	/// </summary>
	public class GuiManager
	{
		private ScriptsManager _manager;

		public GuiManager(TrueHelpInterfaces trueHelp)
		{
			_manager = new ScriptsManager(trueHelp);
			_manager.LoadSriptTypes();
		}

		public ScriptsManager Manager
		{
			get { return _manager; }
		}

		/// <summary>
		/// Creates the entry of script scriptName of the type typeId (a folder name under Scripts).
		/// Null, with the error shown, when the type is unknown or the host refuses the script.
		/// </summary>
		public ScriptEntry CreateScriptEntry(string scriptName, string typeId)
		{
			try
			{
				ScriptsType type = null;
				foreach (ScriptsType t in _manager.ScriptsTypes)
				{
					if (string.Compare(t.Id, typeId, true) == 0)
						type = t;
				}
				if (type == null)
					throw new Exception(string.Format(C1.D2H.XmlSource.Const.Scripts.ExceptionMessages.ScriptsFolderIsNotFound, typeId));
				return _manager.CreateScriptEntry(scriptName, type);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, C1.D2H.XmlSource.Const.D2H.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}
	}
}
