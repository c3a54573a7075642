/*
 * Checks the window and world set-up, the fixed update step, and what the shape, texture and
 * status-line calls put on screen. Each test runs on the one shared TestAssignment through Run,
 * draws a single frame with Frame and reads the pixel at a world point with At, so every position
 * here is in that game's world: origin (-10, 20), width 160. Colours are compared with Near rather
 * than exactly.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace XnaAssignments.Tests
{
    public class DrawingTests
    {
        /// <summary>
        /// Passes when each of R, G and B differs by less than 12, so a channel 11 away still
        /// counts as a match.
        /// </summary>
        private static void Near(Color expected, Color actual)
        {
            Assert.True(Math.Abs(expected.R - actual.R) < 12 && Math.Abs(expected.G - actual.G) < 12
                && Math.Abs(expected.B - actual.B) < 12, "expected " + expected + ", got " + actual);
        }

        [Fact]
        public void StartSizesTheWindowAndWorldAndUpdatesEvery25ms()
        {
            TestAssignment.Run(game =>
            {
                int display = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
                // The window takes 95% of the display width, capped at 1920; the height follows
                // from 16:9, rounded. For a 1920-wide display that gives 1824 by 1026.
                int width = Math.Min((int)(display * 0.95f), 1920);
                PresentationParameters pp = game.GraphicsDevice.PresentationParameters;
                Assert.Equal(width, pp.BackBufferWidth);
                Assert.Equal((int)(width / (16f / 9f) + 0.5f), pp.BackBufferHeight);

                Assert.Equal(new Vector2(-10, 20), XnaAssignmentBase.WorldMin);
                Assert.Equal(150, XnaAssignmentBase.WorldMax.X);
                // The world height follows the window's aspect. With 1824 by 1026 it is 160 * 1026
                // / 1824 = 90, so WorldMax.Y is 110.
                Assert.Equal(20 + 160f * pp.BackBufferHeight / pp.BackBufferWidth, XnaAssignmentBase.WorldMax.Y, 3);
                Assert.Equal(1, game.InitializeWorldCalls);

                // Frame(null) draws no shapes, so this point inside the world shows only the
                // background.
                Near(Color.CornflowerBlue, game.At(game.Frame(null), 70, 60));

                int calls = game.UpdateWorldCalls;
                // The first call counts as an update. The one 20 ms later does not, and the one 26
                // ms after the first does, so UpdateWorld runs at most once per 25 ms.
                game.UpdateAt(1e6);
                game.UpdateAt(1e6 + 20);
                Assert.Equal(calls + 1, game.UpdateWorldCalls);
                game.UpdateAt(1e6 + 26);
                Assert.Equal(calls + 2, game.UpdateWorldCalls);
            });
        }

        [Fact]
        public void CircleIsShadedFromCentreToRim()
        {
            TestAssignment.Run(game =>
            {
                Color[] frame = game.Frame(() =>
                    XnaAssignmentBase.DrawCircle(new Vector2(40, 60), 10, 0, Color.Red, Color.Blue, null));
                // The second colour fills the centre and the first colour shades outward to the
                // rim.
                Near(Color.Blue, game.At(frame, 40, 60));
                Color nearRim = game.At(frame, 40, 69);
                Assert.True(nearRim.R > 200 && nearRim.B < 50, nearRim.ToString());
                Near(Color.CornflowerBlue, game.At(frame, 40, 71));
                // (48, 68) lies inside the circle's bounding square but about 11.3 from the
                // centre, so it proves the shape is round.
                Near(Color.CornflowerBlue, game.At(frame, 48, 68));
            });
        }

        [Fact]
        public void BarRunsFromPaToPbAndASegmentTooShortDrawsNothing()
        {
            TestAssignment.Run(game =>
            {
                Color[] frame = game.Frame(() =>
                {
                    XnaAssignmentBase.DrawRectangle(new Vector2(10, 30), new Vector2(50, 70), 6, Color.Red, Color.Red, null);
                    XnaAssignmentBase.DrawRectangle(new Vector2(100, 80), new Vector2(130, 50), 6, Color.Red, Color.Red, null);
                    XnaAssignmentBase.DrawRectangle(new Vector2(80, 40), new Vector2(80.0005f, 40), 10, Color.Red, Color.Red, null);
                });
                // The first bar runs along the diagonal (1, 1), half-width 3. Its midpoint (30,
                // 50) is red. (28, 52) is 2.8 off the axis, so it is inside; (27, 53) is 4.2 off,
                // so it is outside. (53, 73) lies beyond pb, so the bar stops at its end.
                Near(Color.Red, game.At(frame, 30, 50));
                Near(Color.Red, game.At(frame, 28, 52));
                Near(Color.CornflowerBlue, game.At(frame, 27, 53));
                Near(Color.CornflowerBlue, game.At(frame, 53, 73));
                // The second bar runs downward, from (100, 80) to (130, 50), and its midpoint is
                // still covered.
                Near(Color.Red, game.At(frame, 115, 65));
                // The third segment is 0.0005 long, and even at width 10 it leaves its point
                // unpainted.
                Near(Color.CornflowerBlue, game.At(frame, 80, 40));
            });
        }

        [Fact]
        public void BoxIsCentredAndTurnedCounterClockwise()
        {
            TestAssignment.Run(game =>
            {
                Color[] frame = game.Frame(() =>
                    XnaAssignmentBase.DrawRectangle(new Vector2(100, 60), 30, 6, 30, Color.Red, Color.Red, null));
                // (c, s) is 12 along the long axis turned 30 degrees. Mirroring it to (c, -s) puts
                // the point 10.4 off that axis, well past the half-height of 3. So red at +-(c, s)
                // and background at (c, -s) prove the box turns counter-clockwise.
                float c = (float)Math.Cos(Math.PI / 6) * 12, s = (float)Math.Sin(Math.PI / 6) * 12;
                Near(Color.Red, game.At(frame, 100, 60));
                Near(Color.Red, game.At(frame, 100 + c, 60 + s));
                Near(Color.Red, game.At(frame, 100 - c, 60 - s));
                Near(Color.CornflowerBlue, game.At(frame, 100 + c, 60 - s));
            });
        }

        [Fact]
        public void TextureLoadsOnceAndAnUnknownNameFallsBackToColours()
        {
            TestAssignment.Run(game =>
            {
                TextureTable table = new TextureTable(game.Content);
                table.LoadTexture("Blank");
                Texture2D blank = table.FindTexture("Blank");
                Assert.NotNull(blank);
                table.LoadTexture("Blank");
                // A second load of a known name keeps the same texture object.
                Assert.Same(blank, table.FindTexture("Blank"));
                table.LoadTexture("NoSuchTexture");
                Assert.Null(table.FindTexture("NoSuchTexture"));

                Color[] frame = game.Frame(() =>
                {
                    XnaAssignmentBase.DrawCircle(new Vector2(40, 60), 10, 0, Color.Red, Color.Red, "Blank");
                    XnaAssignmentBase.DrawCircle(new Vector2(80, 60), 10, 0, Color.Red, Color.Red, "NoSuchTexture");
                });
                // With a texture, the white texture shows and not the red colours. With an unknown
                // name, drawing falls back to the colours.
                Near(Color.White, game.At(frame, 40, 60));
                Near(Color.Red, game.At(frame, 80, 60));

                XnaAssignmentBase.BackgroundTexture = "Blank";
                frame = game.Frame(null);
                XnaAssignmentBase.BackgroundTexture = null;
                // The background texture reaches both corners of the world, just inside (-10, 20)
                // and (150, 110).
                Near(Color.White, game.At(frame, -9, 21));
                Near(Color.White, game.At(frame, 149, 109));
            });
        }

        [Fact]
        public void StatusLinesShowARedLabelAndABlackMessage()
        {
            TestAssignment.Run(game =>
            {
                XnaAssignmentBase.EchoToTopStatus("top message");
                XnaAssignmentBase.EchoToBottomStatus("bottom message");
                Color[] frame = game.Frame(null);
                // The messages are cleared straight after the frame, so later tests on the shared
                // game draw no status lines.
                XnaAssignmentBase.EchoToTopStatus(null);
                XnaAssignmentBase.EchoToBottomStatus(null);

                int width = game.GraphicsDevice.PresentationParameters.BackBufferWidth;
                int height = game.GraphicsDevice.PresentationParameters.BackBufferHeight;
                // The top line is read from row 0 and the bottom line from 25 rows above the
                // window's bottom, each 20 rows deep. The red label must sit left of x 80 and the
                // black message right of x 82.
                foreach (int top in new[] { 0, height - 25 })
                {
                    bool red = false, black = false;
                    for (int y = top; y < top + 20; y++)
                        for (int x = 10; x < 200; x++)
                        {
                            Color p = frame[y * width + x];
                            red |= x < 80 && p.R > 200 && p.G < 60 && p.B < 60;
                            black |= x > 82 && p.R < 60 && p.G < 60 && p.B < 60;
                        }
                    Assert.True(red && black, "status line at " + top);
                }
            });
        }
    }
}
