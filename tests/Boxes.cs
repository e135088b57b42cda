/*
 * Runs a blocking action while a 100 ms WinForms timer looks through Application.OpenForms for
 * forms of type MessageBoxForm, reads each one's private msgbox_text field by reflection and
 * closes it; ticks fire only while a message loop runs, which the modal box supplies.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Update.Tests
{
    // 用同一线程上的定时器关掉 MessageBox（否则测试会卡住），返回它显示的文字
    static class Boxes
    {
        public static string Dismiss(Action action)
        {
            string text = null;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            // Null if no box appeared; if several appeared, the text of the last one closed.
            return text;
        }
    }
}
