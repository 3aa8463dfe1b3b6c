/*
 * Walks the COM running object table and keeps each moniker display name that parses as a file URI
 * to an existing file ending in .d2h, compared case-insensitively. A second helper checks process
 * names. Both swallow exceptions and return empty or false instead.
 */
#region Using directives

using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
#endregion
namespace C1.DocToHelp.Utils {
	internal class ROT {
		[DllImport("ole32.dll")]
		private static extern int GetRunningObjectTable(int reserved, out UCOMIRunningObjectTable rot);

		[DllImport("ole32.dll")]
		private static extern int CreateBindCtx(int reserved, out UCOMIBindCtx ctx);

		internal static String[] GetRunningD2HMonikers(){
			ArrayList res = new ArrayList();
            try {
                UCOMIRunningObjectTable rot;
                int ret = GetRunningObjectTable(0,out rot);
                if (ret != 0) {
                    return new String[0];
                }
                UCOMIEnumMoniker monenum;
                rot.EnumRunning(out monenum);
                UCOMIMoniker[] res2 = new UCOMIMoniker[1];
                UCOMIBindCtx ctx;
                CreateBindCtx(0, out ctx);
                int reselt;
                String name;
                Uri u;
                FileInfo inf;
                // Next returns 0 with one moniker fetched per step. The loop stops at the end of
                // the table or on any other result.
                while (monenum.Next(1,res2,out reselt)==0 && reselt==1) {
                    try {
                        res2[0].GetDisplayName(ctx, null, out name);
                        u = new Uri(name, true);
                        if (u.IsFile) {
                            inf = new FileInfo(u.LocalPath);
                            if (inf.Exists && String.Compare(inf.Extension, ".d2h", true) == 0) {
                                res.Add(u.LocalPath);
                            }
                        }
                    } catch{}
                }
            } catch { }
			return (String[])res.ToArray(typeof(String));
		}

		/// <summary>
		/// The match is case-insensitive against Process.ProcessName, which carries no file
		/// extension. A process that throws when read is skipped.
		/// </summary>
		internal static Boolean IsProcessRunning(String name){
			try{
				foreach(Process process in Process.GetProcesses()){
					try{
						if(String.Compare(process.ProcessName, name,true)==0)
							return true;
					} catch{};
				}
			} catch{};
			return false;
		}
	}
}
