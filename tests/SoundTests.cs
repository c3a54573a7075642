/*
 * Checks SoundManager's cue queue as PlayACue fills it and Update advances it. Cues play one at a
 * time in order. A cue's length in seconds, at 60 Update calls a second, bounds both its play and
 * its wait. The queue is read straight from SoundManager's private field after each step.
 */
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace XnaAssignments.Tests
{
    // On the example's XACT files, loaded by the game's Initialize through SoundManager.Initialize.
    public class SoundTests
    {
        // SoundManager keeps its queue to itself; the tests look at it to see what waits and plays.
        private static List<SoundManager.SoundFragment> Queue()
        {
            // The field is looked up by name, so renaming m_SoundFragments breaks both tests.
            return (List<SoundManager.SoundFragment>)typeof(SoundManager)
                .GetField("m_SoundFragments", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void CuesPlayOneAtATimeAndEachExpiresAfterItsLength()
        {
            TestAssignment.Run(game =>
            {
                List<SoundManager.SoundFragment> queue = Queue();
                XnaAssignmentBase.PlayACue(0.1f, "Low");   // 6 Update calls, at the game's 60 a second
                XnaAssignmentBase.PlayACue(0.5f, "High");  // 30 Update calls
                Assert.Equal(2, queue.Count);
                SoundManager.SoundFragment low = queue[0], high = queue[1];
                // Only the front cue plays; the next one waits.
                Assert.True(low.isPlaying());
                Assert.False(high.isPlaying());

                for (int i = 0; i < 6; i++)
                    SoundManager.Update();
                // After Low's 6 calls it is gone, but High starts only on the following Update.
                Assert.Equal(new[] { high }, queue);
                Assert.False(high.isPlaying());
                SoundManager.Update();
                Assert.True(high.isPlaying());
                // High's 30 calls of play empty the queue.
                for (int i = 0; i < 30; i++)
                    SoundManager.Update();
                Assert.Empty(queue);
            });
        }

        [Fact]
        public void ACueThatWaitsLongerThanItsLengthIsDropped()
        {
            TestAssignment.Run(game =>
            {
                List<SoundManager.SoundFragment> queue = Queue();
                XnaAssignmentBase.PlayACue(0.5f, "Low");    // 30 Update calls
                XnaAssignmentBase.PlayACue(0.05f, "High");  // 3 Update calls
                SoundManager.SoundFragment low = queue[0], high = queue[1];

                SoundManager.Update();
                SoundManager.Update();
                SoundManager.Update();
                // High waited 3 calls, its full length, and is still kept.
                Assert.Equal(new[] { low, high }, queue);
                SoundManager.Update();
                // The fourth call drops High before it ever played, while Low, at the front,
                // carries on.
                Assert.Equal(new[] { low }, queue);
                Assert.False(high.isPlaying());
                // The 4 calls so far plus 26 make Low's 30, so it expires.
                for (int i = 0; i < 26; i++)
                    SoundManager.Update();
                Assert.Empty(queue);
            });
        }
    }
}
