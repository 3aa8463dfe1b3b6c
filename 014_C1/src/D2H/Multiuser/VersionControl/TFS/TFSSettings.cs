using System;
using System.IO;
using System.Xml;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>
	/// The team server connection kept in the team settings file (D2HTeamInfo\TeamSettings): the
	/// project's address on the server. The file's other entries are kept as they are.
	/// </summary>
	internal class TFSSettings
	{
		private XmlDocument _doc;

		public string Remote { get; set; }

		public static TFSSettings Load(string path)
		{
			TFSSettings settings = new TFSSettings();
			settings._doc = new XmlDocument();
			settings._doc.XmlResolver = null;
			if (File.Exists(path))
				settings._doc.Load(path);
			else
				settings._doc.AppendChild(settings._doc.CreateElement(Const.Xml.TS));
			XmlNode remote = settings._doc.SelectSingleNode("/" + Const.Xml.TS + "/" + Const.Xml.RemoteFolder);
			settings.Remote = remote == null ? string.Empty : remote.InnerText;
			return settings;
		}

		public void Save(string path)
		{
			XmlNode remote = _doc.SelectSingleNode("/" + Const.Xml.TS + "/" + Const.Xml.RemoteFolder);
			if (remote == null)
				remote = _doc.DocumentElement.AppendChild(_doc.CreateElement(Const.Xml.RemoteFolder));
			remote.InnerText = Remote;
			_doc.Save(path);
		}
	}
}
