/*
 * Declares three COM interop contracts used by ID2HMLDialogsProxy: a glossary term, a hotspot and
 * a table. Each is a bare set of properties with its own fixed GUID.
 */
namespace DocToHelpUI
{
    /// <summary>
    /// The GUIDs fix each interface's COM identity, so they must stay unchanged for existing
    /// clients.
    /// </summary>
    [System.Runtime.InteropServices.Guid("F5AB49B6-7607-4ae5-BE7E-EE50904C2494")]
    public interface ID2HMLGlossaryTerm
    {
        string Name
        {
            get;
            set;
        }

        string Text
        {
            get;
            set;
        }

        bool AutoLink
        {
            get;
            set;
        }
    }

    [System.Runtime.InteropServices.Guid("82073F8C-E2FF-41e8-8296-DC28CC3B2A69")]
    public interface ID2HMLHotspot
    {
        string Text
        {
            get;
            set;
        }
        bool IsTextChanged
        {
            get;
            set;
        }
        string Style
        {
            get;
            set;
        }
        string Properties
        {
            get;
            set;
        }
        string End
        {
            get;
            set;
        }
        /// <summary>
        /// FullText is the only get-only member of ID2HMLHotspot, so callers can read it but cannot
        /// assign it.
        /// </summary>
        string FullText
        {
            get;
        }
        bool ShowAsButton
        {
            get;
            set;
        }
        //Display Properties
        DisplayProperties DisplayProperties
        {
            get;
            set;
        }
        string Name
        {
            get;
            set;
        }
        string Code
        {
            get;
            set;
        }
    }

    [System.Runtime.InteropServices.Guid("498DEA64-8F66-4d74-8935-864B1A859C03")]
    public interface ID2HMLTable
    {
        /// <summary>
        /// Cols and Rows are plain ints, and this contract states no range for them, so any bounds
        /// are left to the implementation.
        /// </summary>
        int Cols
        {
            get;
            set;
        }

        int Rows
        {
            get;
            set;
        }

        bool AllowBorders
        {
            get;
            set;
        }

        bool AllowIndent
        {
            get;
            set;
        }

        bool FillHeading
        {
            get;
            set;
        }

        bool EditMode
        {
            get;
            set;
        }
    }
}
