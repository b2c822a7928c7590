// Stand-in for ScriptHookVDotNet's Script; in the game the real ScriptHookVDotNet.dll takes its place.
// As in the game, the script runs on a thread of its own; here each Wait, whatever its length, lasts one frame.
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace GTA
{
    public abstract class Script
    {
        readonly SemaphoreSlim resumed = new SemaphoreSlim(0);
        readonly SemaphoreSlim paused = new SemaphoreSlim(0);
        Thread thread;
        ExceptionDispatchInfo error;

        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;

        public void Wait(int ms)
        {
            paused.Release();
            resumed.Wait();
        }

        // one frame of the game for this script: it goes on until its next Wait or the end of its Tick
        public void RunFrame()
        {
            if (thread == null)
            {
                thread = new Thread(Run) { IsBackground = true };
                thread.Start();
            }
            resumed.Release();
            paused.Wait();
            var thrown = error;
            error = null;
            thrown?.Throw();
        }

        public void PressKey(Keys key)
        {
            KeyDown?.Invoke(this, new KeyEventArgs(key));
            KeyUp?.Invoke(this, new KeyEventArgs(key));
        }

        void Run()
        {
            while (true)
            {
                resumed.Wait();
                try
                {
                    Tick?.Invoke(this, EventArgs.Empty);
                }
                catch (Exception e)
                {
                    error = ExceptionDispatchInfo.Capture(e);
                }
                paused.Release();
            }
        }
    }
}
