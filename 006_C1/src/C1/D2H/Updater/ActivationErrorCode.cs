namespace C1.D2H.Updater
{
	/// <summary>
	/// Category of a result of the activation call, as frmActivationMain.AnalyzeErrorCode maps it.
	/// </summary>
	internal enum ActivationErrorCode
	{
		Success,
		AlreadyActivated,
		BadConnection,
		BadServer,
		BadCodes,
		BadAuthoNumber,
		BadLicense,
		BadActivation,
		SerialReuse
	}
}
