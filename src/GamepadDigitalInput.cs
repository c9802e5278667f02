using GarageGames.Torque.XNA;

namespace StarterGame2D
{
    /// <summary>
    /// Gamepad buttons as the pause menu names them.
    /// </summary>
    public enum GamepadDigitalInput
    {
        PAD_LUP = (int)XGamePadDevice.GamePadObjects.LeftThumbUp,
        PAD_LDOWN = (int)XGamePadDevice.GamePadObjects.LeftThumbDown,
        PAD_DUP = (int)XGamePadDevice.GamePadObjects.Up,
        PAD_DDOWN = (int)XGamePadDevice.GamePadObjects.Down,
        PAD_A = (int)XGamePadDevice.GamePadObjects.A,
        PAD_B = (int)XGamePadDevice.GamePadObjects.B,
        PAD_START = (int)XGamePadDevice.GamePadObjects.Start,
        PAD_SEL = (int)XGamePadDevice.GamePadObjects.Back
    }
}
