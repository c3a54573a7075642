using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XnaAssignments;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace XnaAssignments.Tests
{
    // An assignment as a subclass writes one. There is one for all tests, kept on a thread of its
    // own: the GL context belongs to the thread that made it, and xunit moves tests between threads.
    public class TestAssignment : XnaAssignmentBase
    {
        public int InitializeWorldCalls;
        public int UpdateWorldCalls;
        private Action m_Drawing;

        private TestAssignment() : base(new Vector2(-10, 20), 160)
        { }

        protected override void InitializeWorld() { InitializeWorldCalls++; }
        protected override void UpdateWorld() { UpdateWorldCalls++; }
        protected override void DrawWorld() { m_Drawing?.Invoke(); }

        public void UpdateAt(double totalMilliseconds)
        {
            Update(new GameTime(TimeSpan.FromMilliseconds(totalMilliseconds), TimeSpan.Zero));
        }

        // Draws one frame with the given shapes and returns its pixels, top row first, before
        // it is presented.
        public Color[] Frame(Action drawing)
        {
            m_Drawing = drawing;
            Draw(new GameTime());
            m_Drawing = null;
            PresentationParameters pp = GraphicsDevice.PresentationParameters;
            Color[] pixels = new Color[pp.BackBufferWidth * pp.BackBufferHeight];
            GraphicsDevice.GetBackBufferData(pixels);
            return pixels;
        }

        // The pixel that shows a world point.
        public Color At(Color[] pixels, float x, float y)
        {
            PresentationParameters pp = GraphicsDevice.PresentationParameters;
            Vector2 size = WorldMax - WorldMin;
            int px = (int)((x - WorldMin.X) / size.X * pp.BackBufferWidth);
            int py = (int)((1 - (y - WorldMin.Y) / size.Y) * pp.BackBufferHeight);
            return pixels[py * pp.BackBufferWidth + px];
        }

        private static TestAssignment s_Game;
        private static readonly BlockingCollection<Action> s_Work = StartThread();

        private static BlockingCollection<Action> StartThread()
        {
            BlockingCollection<Action> work = new BlockingCollection<Action>();
            new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true }.Start();
            return work;
        }

        // Runs body on the game's thread, with the game started by one frame on first use.
        public static void Run(Action<TestAssignment> body)
        {
            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                s_Work.Add(() =>
                {
                    try
                    {
                        if (s_Game == null)
                        {
                            s_Game = new TestAssignment();
                            s_Game.RunOneFrame();
                        }
                        body(s_Game);
                    }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    done.Set();
                });
                done.Wait();
            }
            error?.Throw();
        }
    }
}
