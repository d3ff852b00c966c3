using System;
using System.IO;
using System.Windows.Forms;

namespace WatchHound
{
    static class Program
    {
        /// <summary>
        /// Runs the main window, with the database in the user's application-data folder.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WatchHound");
            Directory.CreateDirectory(folder);
            Application.Run(new MainWindow(Path.Combine(folder, "WatchHound.db")));
        }
    }
}
