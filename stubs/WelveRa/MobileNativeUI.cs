// Stand-in for the device's native dialogs: a dialog is printed, and its OnComplete is raised when
// the user answers (the host's `answer N`).
using System;
using System.Linq;

namespace WelveRa
{
    public class MobileNativeAlert
    {
        public event Action<int> OnComplete;
        internal void Complete(int button) => OnComplete?.Invoke(button);
    }

    public static class MobileNativeUI
    {
        static MobileNativeAlert open;

        public static MobileNativeAlert ShowTwoButtonAlert(string title, string message, string yes, string no) => Show(title, message, yes, no);
        public static MobileNativeAlert ShowOneButtonAlert(string title, string message, string button) => Show(title, message, button);

        static MobileNativeAlert Show(string title, string message, params string[] buttons)
        {
            Console.WriteLine($"Dialog {title} | {message} | " + string.Join(" | ", buttons.Select((b, i) => $"[{i}] {b}")));
            return open = new MobileNativeAlert();
        }

        /// <summary>Host: the user presses button N of the open dialog.</summary>
        public static void Answer(int button)
        {
            var alert = open;
            open = null;
            alert?.Complete(button);
        }
    }
}
