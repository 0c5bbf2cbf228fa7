/*
 * Starts the Windows Forms application with visual styles enabled and runs MainForm's message
 * loop.
 */
using System;
using System.Windows.Forms;

namespace VelsaRix
{
    sealed class Program
    {
        /// <summary>
        /// Punto di ingresso principale dell'applicazione.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            // Blocks until MainForm closes, then Main returns.
            Application.Run(new MainForm());
        }
    }
}
