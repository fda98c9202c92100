/*
 * Starts the form on an STA thread with visual styles, and defines the flag and error values
 * exchanged with the cleaner as plain ints.
 */
using System;
using System.Windows.Forms;
using BrowserJunkCleaner;

namespace BrowserJunkCleanerTest
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

      
    }

    /// <summary>
    /// Delete modes use the low bits and clean targets 8, 16 and 32, so any mix sums without
    /// overlap.
    /// </summary>
    internal enum CleanMask
    {
        DELETE_OUT = 0x00000001,
        DELETE_RECYCLED = 0x00000002,

        CLEAN_CACHE = 8,
        CLEAN_COOKIES = 16,
        CLEAN_HISTORY = 32,
    }

    internal enum ERROR
    {
        ERROR_OK = 0,
        ERROR_DELETE = 4
    }
}
