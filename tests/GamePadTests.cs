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
    }
}
