// Stand-in for the native message box: prints the dialog, which is up until it is dismissed.
public static class AVMsgBox
{
    static bool m_Showing;

    public static void Show(string title, string message)
    {
        m_Showing = true;
        System.Console.WriteLine(title + " " + message);
    }

    public static bool IsShowingDialog()
    {
        return m_Showing;
    }

    public static void Dismiss()
    {
        m_Showing = false;
    }
}
