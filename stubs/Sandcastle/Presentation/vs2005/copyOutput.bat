rem Stand-in for the documentation tools' vs2005 presentation script copyOutput.bat, which copies the presentation's
rem icons, scripts and styles into the output: the stand-in tools render plain pages that use none.
