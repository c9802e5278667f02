using GarageGames.Torque.XNA;

namespace StarterGame2D
{
    /// <summary>
    /// Gamepad inputs as the music player names them.
    /// </summary>
    public enum InputActions
    {
        JoystickUp = (int)XGamePadDevice.GamePadObjects.LeftThumbUp,
        JoystickDown = (int)XGamePadDevice.GamePadObjects.LeftThumbDown,
        ButtonDpadUp = (int)XGamePadDevice.GamePadObjects.Up,
        ButtonDpadDown = (int)XGamePadDevice.GamePadObjects.Down,
        ButtonDpadLeft = (int)XGamePadDevice.GamePadObjects.Left,
        ButtonDpadRight = (int)XGamePadDevice.GamePadObjects.Right,
        ButtonA = (int)XGamePadDevice.GamePadObjects.A,
        ButtonB = (int)XGamePadDevice.GamePadObjects.B,
        ButtonY = (int)XGamePadDevice.GamePadObjects.Y,
        ButtonStart = (int)XGamePadDevice.GamePadObjects.Start
    }
}
