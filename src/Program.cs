/*
 * Entry point: with at least one argument it runs the update form with those arguments; without
 * any it only shows a message that the updater starts automatically.
 */
using System;
using System.Windows.Forms;

namespace Update
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0)
                Application.Run(new FrmMain(args));
            else
                MessageBox.Show("更新程序检测到新版会自动启动，无需人工启动！");
        }
    }
}
