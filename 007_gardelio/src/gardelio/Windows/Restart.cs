using System;

namespace gardelio.Windows
{
    /// <summary>
    /// A class for application restarting
    /// </summary>
    public class Restart
    {
        /// <summary>
        /// Calling of this static function causes restart of the program.
        /// </summary>
        public static void RestartApp()
        {
            try
            {
                // Exit closes the forms and DoEvents lets their closing messages run before
                // Restart starts the new instance.
                System.Windows.Forms.Application.Exit();
                System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.Application.Restart();
                // Ends this process outright so it cannot keep running beside the new one.
                Environment.Exit(0);
            }
            catch (Exception)
            { }
        }

    }
}
