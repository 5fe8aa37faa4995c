using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program's windows and its databases are shared by the tests: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorbeTix.Tests
{
    /// <summary>
    /// Closes the modal windows the program opens on its own (message boxes, first-run prompts) while a test drives
    /// a screen, as a user clicking them away; it posts to the test's UI thread, so it works inside their message loops.
    /// </summary>
    public sealed class DialogCloser : IDisposable
    {
        private readonly Control _ui = new Control();
        private volatile bool _stop;

        public DialogCloser()
        {
            IntPtr handle = _ui.Handle;
            new Thread(() =>
            {
                while (!_stop)
                {
                    Thread.Sleep(200);
                    try { _ui.BeginInvoke(new MethodInvoker(CloseModals)); } catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
        }

        private void CloseModals()
        {
            if (_stop) return;
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList()) f.Close();
        }

        public void Dispose()
        {
            _stop = true;
            _ui.Dispose();
        }
    }
}
