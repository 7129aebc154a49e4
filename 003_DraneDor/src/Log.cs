/*
 * Appends timestamped lines to outlook.log under the user's application data folder and flushes
 * after each line; if the file cannot be opened, WriteLine does nothing.
 */
using System;
using System.IO;

namespace DraneDor
{
	public class Log
	{
		private static StreamWriter log;
		
		static Log(){
		        try{
		                log = new StreamWriter(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Daldaren\\outlook.log",true);
		                // A separator marks the start of each session in the appended file.
		                log.WriteLine("------------------------------------------------------");
		        }catch{}
		}
		
		public static void WriteLine(string line){
	                if (log!=null) {
                                log.Write(DateTime.Now+" ");
                                log.WriteLine(line);
                                log.Flush();
                        }
		}
	}
}
