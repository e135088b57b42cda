// 主程序的替身：FrmMain.GetZip 解压更新包后启动它，它只报告自己被启动了。
static class Program
{
    static void Main()
    {
        System.Console.WriteLine("WellerexTest.exe started");
    }
}
