using Microsoft.Xna.Framework;

namespace XnaAssignments
{
    // An example assignment: a few shapes, a circle moved by the left thumbstick (the arrow
    // keys), the world limits and the stick on the status lines; A and B play a low and a high
    // tone; Back (Q) exits.
    public class ExampleAssignment : XnaAssignmentBase
    {
        private const float BallRadius = 3;
        private Vector2 m_BallAt;

        public ExampleAssignment() : base(new Vector2(0, 0), 100)
        { }

        protected override void InitializeWorld()
        {
            BackgroundColor = Color.Beige;
            m_BallAt = (WorldMin + WorldMax) / 2;
        }

        protected override void UpdateWorld()
        {
            if (GamePad.ButtonBackClicked())
                Exit();

            // a cue clicked while another plays waits its turn
            if (GamePad.ButtonAClicked())
                PlayACue(0.5f, "Low");
            if (GamePad.ButtonBClicked())
                PlayACue(0.5f, "High");

            // the whole circle stays inside the world
            Vector2 edge = new Vector2(BallRadius, BallRadius);
            m_BallAt = Vector2.Clamp(m_BallAt + GamePad.ThumbSticks.Left, WorldMin + edge, WorldMax - edge);

            EchoToTopStatus("WorldMin " + WorldMin + "  WorldMax " + WorldMax);
            EchoToBottomStatus("Left thumbstick " + GamePad.ThumbSticks.Left + "  circle at " + m_BallAt);
        }

        protected override void DrawWorld()
        {
            DrawRectangle(new Vector2(10, 10), new Vector2(40, 25), 2, Color.DarkGreen, Color.LightGreen, null);
            DrawRectangle(new Vector2(75, 40), 20, 6, 30, Color.Navy, Color.SkyBlue, null);
            DrawCircle(new Vector2(85, 15), 6, 0, Color.Black, Color.Black, "Blank");
            DrawCircle(m_BallAt, BallRadius, 0, Color.DarkRed, Color.Yellow, null);
        }

        static void Main()
        {
            using (ExampleAssignment game = new ExampleAssignment())
                game.Run();
        }
    }
}
