using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace XnaAssignments.Tests
{
    public class GamePadTests
    {
        [Fact]
        public void AClickIsReportedOncePerPress()
        {
            XnaAssignmentBase.MyGamePadStruct pad = new XnaAssignmentBase.MyGamePadStruct(0);
            pad.Buttons.A = ButtonState.Pressed;
            pad.UpdateButtonClick();
            Assert.True(pad.ButtonAClicked());
            Assert.False(pad.ButtonAClicked());

            // held down: no new click
            pad.UpdateButtonClick();
            Assert.False(pad.ButtonAClicked());

            // released, then pressed again: a new click
            pad.Buttons.A = ButtonState.Released;
            pad.UpdateButtonClick();
            Assert.False(pad.ButtonAClicked());
            pad.Buttons.A = ButtonState.Pressed;
            pad.UpdateButtonClick();
            Assert.True(pad.ButtonAClicked());

            // pressed and released again before it was read: no click
            pad.Buttons.A = ButtonState.Released;
            pad.UpdateButtonClick();
            pad.Buttons.A = ButtonState.Pressed;
            pad.UpdateButtonClick();
            pad.Buttons.A = ButtonState.Released;
            pad.UpdateButtonClick();
            Assert.False(pad.ButtonAClicked());
            Assert.False(pad.ButtonBClicked());
        }

        // With no controller the keyboard stands in. MonoGame keeps the keys held down in a list
        // that its window events fill; the test holds a key there and polls as Update does.
        [Fact]
        public void EachKeyPressesItsOwnButton()
        {
            TestAssignment.Run(game =>
            {
                List<Keys> held = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                MethodInfo poll = typeof(XnaAssignmentBase).GetMethod("UpdateGamePadState", BindingFlags.NonPublic | BindingFlags.Static);
                try
                {
                    held.Add(Keys.Y);
                    poll.Invoke(null, null);
                    Assert.Equal(ButtonState.Pressed, XnaAssignmentBase.GamePad.Buttons.Y);
                    Assert.Equal(ButtonState.Released, XnaAssignmentBase.GamePad.Buttons.LeftShoulder);

                    held.Remove(Keys.Y);
                    held.Add(Keys.T);
                    poll.Invoke(null, null);
                    Assert.Equal(ButtonState.Released, XnaAssignmentBase.GamePad.Buttons.Y);
                    Assert.Equal(ButtonState.Pressed, XnaAssignmentBase.GamePad.Buttons.LeftShoulder);
                }
                finally
                {
                    held.Clear();
                    poll.Invoke(null, null);
                }
            });
        }
    }
}
