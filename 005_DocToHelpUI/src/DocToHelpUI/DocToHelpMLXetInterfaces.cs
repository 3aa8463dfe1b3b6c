using System;using System.Collections.Generic;using System.Text;using System.Runtime.InteropServices;using C1.Util;
namespace DocToHelpUI {
	#region public enum EditorType - the enum that specifies where we shoud call D2HMLFactory
	/// <summary>
	/// Names the host editor that the add-in runs in.
	/// </summary>
	public enum EditorType { Word, FrontPage, DreamWeaver, Internal, VelteNorEditor, VelteNorEditor2, VelteNorSchema, WinWord, Word11x, XHTMLSource }
	#endregion

	#region IApplicationWrapper - the interface to mimic code-behind interaction with the main form and call by reflection
	/// <summary>
	/// Lets library code call into the main form without referring to its type directly.
	/// </summary>
	[ComVisible(false)]
	public interface IApplicationWrapper {
		string[] MainGetProjectContainedThisDoc(string doc);
	}
	#endregion

	#region ID2HMLDialogs - the interface to call document specific methods from the library part
	/// <summary>
	/// Implemented by the main application. Library code reaches it through D2HMLDialogsStarter.
	/// </summary>
	[ComVisible(false)]
	public interface ID2HMLDialogs {
		bool UseInvoke { set; get; }

		EditorType SourceEditor { set; get; }
		double EditorVersion { set; get; }
		void SetParentWindow(IntPtr Owner);
		/// <summary>current opened document - value should be set on each document select</summary>
		string Document {set; get;}
		/// <summary>the method that call insert/modify document link</summary>
		D2HMLHotspot GetLink(D2HMLHotspot hotspot);
		/// <summary>the method that call insert/modify document keyword</summary>
		D2HMLHotspot GetKeyword(D2HMLHotspot hotspot);
		/// <summary>the method that call insert/modify document group</summary>
		D2HMLHotspot GetGroup(D2HMLHotspot hotspot);
		/// <summary>the method that call insert/modify document linked tag</summary>
		D2HMLHotspot GetLinkTag(D2HMLHotspot hotspot);
		/// <summary>the method that call view/modify document properties</summary>
		D2HMLHotspot GetTopicProperties(D2HMLHotspot hotspot);
		/// <summary>the method that call insert/modify document conditional text</summary>
		D2HMLHotspot GetConditionalText(D2HMLHotspot hotspot);
		/// <summary>the method that call insert/modify document variable</summary>
		D2HMLHotspot GetVariable(D2HMLHotspot hotspot);
		/// <summary>the method that call insert/modify document inline</summary>
		D2HMLHotspot GetInline(D2HMLHotspot hotspot);
		/// <summary>the method that call insert/modify document image regionlink</summary>
		D2HMLHotspot GetImageRegionLink(D2HMLHotspot hotspot);
		/// <summary>the method that call insert/modify document table</summary>
		D2HMLHotspot GetTable(D2HMLHotspot table);
		/// <summary>the method that call insert/modify the flash movie </summary>
		D2HMLHotspot GetFlashMovie(D2HMLHotspot hotspot);
		/// <summary>the method that call insert/modify document for HtmlHelp Control</summary>
		D2HMLHotspot GetHtmlHelpControl(D2HMLHotspot hotspot);
		/// <summary>the method that call insert/modify document collapsible section</summary>
		D2HMLHotspot GetCollapsibleSection(D2HMLHotspot hotspot);

		/// <summary>the method that get document text and return it</summary>
		D2HMLHotspot GetText(D2HMLHotspot hotspot);

		/// <summary>the method that call visibility settings for style</summary>
		string GetItemsVisibility(string styles, bool isAutoUpdated);
		/// <summary>the method that return image hotspots</summary>
		object[] GetImageHotSpots(HotAreas areas);
		/// <summary>the method that call visibility settings for style on selection (must be preceed with GetStyleVisibility</summary>
		bool MakeItemsVisible();
		/// <summary>calles main window's about box</summary>
		void AboutBox();
		/// <summary>invoked on background call to check result of an operation after the UI part returns</summary>
		bool GetAsyncResults(ref object hotspot);
		/// <summary>get current project path</summary>
		string ProjectPath { get; }
		/// <summary>return file name(without path) for specified doc path</summary>
		string GetDocumentName(string path);
		/// <summary>does topic file pointed to by path exist in project</summary>
		bool IsTargetFile(string path);
		/// <summary>new topic dialog</summary>
		D2HMLHotspot NewTopic(D2HMLHotspot hotspot);
		/// <summary>edit topic dialog</summary>
		D2HMLHotspot EditTopic(D2HMLHotspot hotspot);
		/// <summary>remove topics dialog</summary>
		D2HMLHotspot RemoveTopics(D2HMLHotspot hotspot);
		/// <summary>insert topic into db and return new topic id</summary>
		int InsertTopic(string title, string altTitle, int documentId, int styleId, int order);
		/// <summary>update topic in db</summary> 
		bool UpdateTopic(int id, string title, string altTitle, int styleId, bool asciiName, bool url, bool linkTag, bool keyword);
		/// <summary>the property that sets and gets state of hidden styles </summary>
		string HiddenStylesState {set; get; }
		/// <summary>is this a shared project</summary>
		bool IsSharedProject {get;}

		/// <summary>the method that returns glossary terms</summary> 
		D2HMLGlossaryTerm[] GetGlossaryTerms(string text);

		/// <summary>creates a project</summary>
		bool CreateProject(string fileName);
		/// <summary>upgrades a project</summary>
		bool UpgradeProject(string fileName);
		/// <summary>converts source documents into target documents</summary>
		bool ConvertDocuments(string[] sourceDocuments, string[] targetDocuments, int type, bool keepLocalFormatting);
	}
	#endregion
}
