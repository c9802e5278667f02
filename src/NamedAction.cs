using GarageGames.Torque.XNA;

namespace StarterGame2D
{
    /// <summary>
    /// Gamepad buttons as the buy screen names them.
    /// </summary>
    public enum NamedAction
    {
        Start = (int)XGamePadDevice.GamePadObjects.Start,
        b = (int)XGamePadDevice.GamePadObjects.B,
        x = (int)XGamePadDevice.GamePadObjects.X,
        y = (int)XGamePadDevice.GamePadObjects.Y
    }
}
