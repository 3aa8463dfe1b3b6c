using System;

namespace C1.D2H.XmlSource
{
    /// <summary>
    /// Represents the command execution context.
    /// </summary>
	public interface IContext
	{
		/// <summary>
		/// Path to the folder with project files.
		/// </summary>
		string ProjectFolder { get; }
		/// <summary>
		/// Path to the folder with all temporary files.
		/// </summary>
		string OutputFolder { get; }
		/// <summary>
		/// Path to the folder for temporary files.
		/// </summary>
		string TempFolder { get; }
        /// <summary>
		/// Outputs the specified message.
		/// </summary>
		/// <param name="msg">The message to output.</param>
		/// <param name="type">The message type.</param>
		void WriteLogMessage(string msg, MessageType type);
        /// <summary>
		/// Create or update progress bar.
		/// </summary>
		/// <param name="count">The number of steps completed.</param>
		/// <param name="total">The number of all steps to perform.</param>
		void WriteLogProgress(int count, int total);
        /// <summary>
        /// Occurs when the path to the output folder has been changed.
        /// </summary>
        event EventHandler OutputFolderChanged;
		/// <summary>
		/// Occurs when cancellation has occurred.
		/// </summary>
		event EventHandler Aborted;

        /// <summary>
        /// Target help format of the current build; hotspot content is chosen from it.
        /// </summary>
        OutputType OutputType
        {
            get;
        }
        /// <summary>
        /// (Inside a LRH project or when importing into a MSDN project) true when doing a asp.net based HTML style.
        /// </summary>
        bool SelfBranded
        {
            get;
        }
        /// <summary>
        /// (Inside a LRH project or when importing into a MSDN project) Version of the asp.net based HTML topics.
        /// </summary>
        string TopicVersion
        {
            get;
        }
        /// <summary>
        /// (Inside a LRH project or when importing into a MSDN project) Parent node id if using the MSDN format.
        /// </summary>
        string TocParent
        {
            get;
        }
        /// <summary>
        /// (Inside a LRH project or when importing into a MSDN project) Parent node version if using the MSDN format.
        /// </summary>
        string TocParentVersion
        {
            get;
        }
    }

	/// <summary>
	/// Message type.
	/// </summary>
	public enum MessageType
	{
		/// <summary>
		/// Information - black text.
		/// </summary>
		Info,
		/// <summary>
		/// Note - blue text.
		/// </summary>
		Note,
		/// <summary>
		/// Warning - orange text.
		/// </summary>
		Warning,
		/// <summary>
		/// Error - red text.
		/// </summary>
		Error
	};

    /// <summary>
    /// Output type used to decide the content that will go into the hotspot panel.
    /// </summary>
    public enum OutputType : short
    {
        /// <summary>
        /// .Net-style tool tip. Looks like system tooltips.
        /// </summary>
        NetHelp = 1,
        /// <summary>
        /// MS HTML Help style.
        /// </summary>
        HtmlHelp = 2,
        /// <summary>
        /// VS 2005 documentation (Help 2.0 style)
        /// </summary>
        Help20 = 4,
        /// <summary>
        /// JavaHelp (2.0).
        /// </summary>
        JavaHelp = 5,
        /// <summary>
        /// Help 3 style documentation
        /// </summary>
        Help3 = 7,
    }

    /// <summary>
    /// Position of one topic in reading order, holding its own URL and those of its neighbours for
    /// previous and next links.
    /// </summary>
    struct TopicTocInfo
    {
        public string XmlId;
        public string Url;
        public string NextTopicUrl;
        public string PrevTopicUrl;
    }
}
