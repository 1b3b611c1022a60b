// Stand-in for ToastPlugin (an Android toast): prints the message.
namespace ToastPlugin
{
    public static class ToastHelper
    {
        public static void ShowToast(string msg, bool isLong) => System.Console.WriteLine("Toast: " + msg);
    }
}
