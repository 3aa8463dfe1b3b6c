/*
 * Declares error severities Note, Warning and Severe, and an error event delegate.
 */
using System;

namespace C1.Util {
       
	internal enum ErrorType : int {
		Note,
		Warning,
		Severe
	} 


	internal delegate void ErrorEventHandler(Object sender, ErrorEventArgs e); 
}
