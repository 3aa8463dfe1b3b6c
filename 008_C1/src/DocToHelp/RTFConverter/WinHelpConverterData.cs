using System;
using System.Runtime.InteropServices;

namespace C1.DocToHelp.RTFConverter
{
    using D2H = Microsoft.Office.Interop.Word;

	/// <summary>
	/// WinHelpConverterData が提供するメソッドを実装します。
	/// </summary>
    [Serializable, ComVisible(true), GuidAttribute("6349d76b-ddca-472f-b56d-541c4a47f5be")]
    public class WinHelpConverterData : IWinHelpConverterData
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WinHelpConverterData"/> class.
        /// </summary>
        public WinHelpConverterData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WinHelpConverterData"/> class.
        /// </summary>
        /// <param name="dlg">The converter wizard.</param>
        /// <param name="word">The word applicaton.</param>
        internal WinHelpConverterData(WizardDialog dlg, D2H.Application word)
        {
            // Values are copied from the wizard once here, so later changes to the dialog do not
            // reach this object.
            _dlg = dlg;
            _word = word;

            _d2h = _dlg.D2H;
            _d2hPath = _dlg.D2HPath;
            _hpjPath = _dlg.HPJPath;
            _isRoboHelp = _dlg.IsRoboHelp;
        }

        #endregion Constructors

        #region Public methods
        /// <summary>
        /// Updates the status message when converting the help project. 
        /// </summary>
        /// <param name="stage">
        /// The conversion stage. The value will be any of 0, 1 and 2.
        /// <para>0:Converting help project. 1:Cleaning document. 2:Converting CHI.</para>
        /// </param>
        public void Feedback(int stage, int percentage, string message)
        {
            // Instances made with the parameterless COM constructor have no dialog, so their
            // feedback is dropped.
            if (_dlg != null)
                _dlg.Feedback(stage, percentage, message);
        }

        #endregion Public methods


        #region Public properties
        /// <summary>
        /// Gets or sets a value indicating whether the help project is for RoboHelp.
        /// </summary>
        /// <value>
        /// <c>True</c> if the help project is for RoboHelp, otherwise; <c>false</c>.
        /// </value>
        public bool IsRoboHelp
        {
            get
            {
                return _isRoboHelp;
            }
            set
            {
                _isRoboHelp = value;
            }
        }

        /// <summary>
        /// Gets or sets the path of the Windows Help project file.
        /// </summary>
        /// <value>The path of the Windows Help project file.</value>
        public string HPJPath
        {
            get
            {
                return _hpjPath;
            }
            set
            {
                _hpjPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the D2H project path.
        /// </summary>
        /// <value>The D2H project path.</value>
        public string D2HPath
        {
            get
            {
                return _d2hPath;
            }
            set
            {
                _d2hPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the DocToHelp object.
        /// </summary>
        /// <value>The DocToHelp object.</value>
        public object D2H
        {
            get
            {
                return _d2h;
            }
            set
            {
                _d2h = value;
            }
        }

        /// <summary>
        /// Gets or sets the Word document.
        /// </summary>
        /// <value>the Word document.</value>
        public object Word
        {
            get
            {
                return _word;
            }
            set
            {
                // The cast throws InvalidCastException for anything that is not the Word
                // application type.
                _word = (D2H.Application)value;
            }
        }

        /// <summary>
        /// Gets or sets the conversion error.
        /// </summary>
        /// <value>The conversion error.</value>
        public string Error
        {
            get
            {
                return _error;
            }
            set
            {
                _error = value;
            }
        }
        #endregion Public properties

        #region Private fields
        WizardDialog _dlg;

        D2H.Application _word;
        object _d2h;
        /// <summary>
        /// RoboHelp is the default until it is set otherwise.
        /// </summary>
        bool _isRoboHelp = true;
        string _hpjPath = string.Empty;
        string _d2hPath = string.Empty;
        string _error = string.Empty;
        #endregion Private fields
    }
    [ComVisible(true), GuidAttribute("8e6c180f-fd28-44d0-bbae-394a46e91840")]
    public class WinHelpConverterStarter
    {
        /// <summary>
        /// Returns the number of warnings collected during conversion. Conversion errors surface as
        /// exceptions.
        /// </summary>
        public int Run(IWinHelpConverterData data)
        {
            HPJProject hpjProject = new HPJProject(data.HPJPath, data.D2HPath, data.IsRoboHelp
                , new FeedbackProvider(data.Feedback));
            hpjProject.Convert(data.Word);

            return hpjProject.Warnings.Count;
        }
    }
}
