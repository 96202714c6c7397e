using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace PriveDex.BusinessLogic

{
    /// <summary>
    /// Trace logging to a daily file under AppDataFilePath\Logs, with message boxes for user-facing
    /// levels.
    /// </summary>
    internal class Debug
    {
        internal static string TracePath = "";
        //Switch types:
        //Enter the name of the switch between the quotes that will identify the debugging statements in the log and
        // a description of the messages that are logged from that switch.
        private static BooleanSwitch myBoolSwitch = new BooleanSwitch("myBoolSwitch", "PriveDexAddin1 General");
        private static TraceSwitch myTraceSwitch = new TraceSwitch("myTraceSwitch", "PriveDexAddin2 General");
        private static FileStream myTraceLog;
        private static TextWriterTraceListener myListener;

        public static void InitialiseTrace()
        {
            try
            {
                // Globals.LoadGlobals must run first, so the path is the roaming PriveDex folder
                // and not a relative "Logs".
                Debug.TracePath = Globals.AppDataFilePath + "Logs";
                if (!System.IO.Directory.Exists(TracePath)) { System.IO.Directory.CreateDirectory(TracePath); }
                // One file per day, named for example "PriveDexAddinOLLog (05-03-24).txt". Append
                // mode keeps entries from earlier sessions that day.
                myTraceLog = new FileStream(TracePath + "\\PriveDexAddinOLLog (" + DateTime.Now.ToString("dd-MM-yy") + ").txt", FileMode.Append);
                myListener = new TextWriterTraceListener(myTraceLog);
                Trace.AutoFlush = true;
                Trace.Listeners.Add(myListener);
                Trace.WriteLineIf(myTraceSwitch.TraceVerbose, ("Initialise Trace"));

                System.Diagnostics.Debug.Listeners.Add(new TextWriterTraceListener(System.Console.Out));
                System.Diagnostics.Debug.AutoFlush = true;
                System.Diagnostics.Debug.Indent();

                // Runs after the listener is attached, so the cleanup can log how many files it
                // found.
                ClearOldDebugFiles();
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in InitialiseTrace : " + ex.Message);
                System.Windows.Forms.MessageBox.Show("Error Initialising Trace for Debugging. " + Environment.NewLine + "The PriveDexAddin folder or Trace file may be opened :- " + ex.Message, "PriveDexAddin Debug");
            }
        }

        private static bool ClearOldDebugFiles()
        {
            try
            {
                // Files without a "(dd-MM-yy)" date in their name are skipped.
                string[] files = System.IO.Directory.GetFiles(TracePath);

                Array.Sort(files);
                DebugMessage(3, files.Length.ToString() + " Log files found");
                //Delete old files if there are more than 30 old
                foreach (string f in files)
                {
                    string t = f.Replace(TracePath, "");
                    int istart = t.IndexOf("(") + 1;
                    int iend = t.IndexOf(")");
                    if (istart == 0 || iend < istart) { continue; }
                    // For "Log (05-03-24).txt", istart points after "(" and the substring is
                    // "05-03-24".
                    string testdate = t.Substring(istart, iend - istart);
                    // A two-digit year is parsed with the invariant calendar's century rule. Files
                    // are deleted once they are more than 30 whole days old.
                    DateTime testdateAsDT;
                    if (DateTime.TryParseExact(testdate, "dd-MM-yy", CultureInfo.InvariantCulture, DateTimeStyles.None, out testdateAsDT) && (DateTime.Now - testdateAsDT).Days > 30)
                    {
                        System.IO.File.Delete(f);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                DebugMessage(2, "Error in ClearOldDebugFiles : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Level 1 always shows a box. Levels 2, 3 and 4 are written only when DebugLevel is above
        /// the level minus one.
        /// </summary>
        internal static void DebugMessage(int level, string dbMessage)
        {
            try
            {
                //Level 1 - Error to display to user
                //Level 2 - Normal debug
                //Level 3 - Debug details
                //Level 4 - Debug all the details
                switch (level)
                {
                    case 1:
                        MessageBox.Show(dbMessage, "PriveDexAddin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;

                    case 2:
                        if (Globals.DebugMe) { MessageBox.Show(dbMessage, "PriveDexAddin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }
                        // If InitialiseTrace has not run or failed, myListener is null and nothing
                        // is written.
                        if (Globals.DebugLevel > 1) { myListener?.WriteLine(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + " -2- " + dbMessage); }
                        break;

                    case 3:

                        if (Globals.DebugLevel > 2)
                        { myListener?.WriteLine(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + " -3- " + dbMessage); }
                        break;

                    case 4:
                        if (Globals.DebugLevel > 3) { myListener?.WriteLine(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + " -4- " + dbMessage); }
                        break;
                }
                // This runs for every level, even when nothing was written.
                myListener?.Flush();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error writing Trace : " + ex.Message);
            }
        }


    }
}
