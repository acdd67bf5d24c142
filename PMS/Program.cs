using System;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    static class Program
    {
        /// <summary>
        /// Signs the doctor in, then runs the main window until it is closed.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DBUtility.CreateDB();
            PmsLogIn logIn = new PmsLogIn(PmsBackup.getBackupPath("PMS"), Mode.New);
            if (logIn.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new Main());
            }
        }
    }
}
