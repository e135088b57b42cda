/* Windows user32.dll 的替身：只有 FrmMain 拖动窗口时调用的两个函数。
   窗口的移动本身属于 Windows 的窗口管理器，这里不重建。 */
int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hwnd, int wMsg, int wParam, int lParam)
{
    return 0;
}
