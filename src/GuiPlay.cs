using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework;

namespace StarterGame2D
{
    /// <summary>
    /// The play screen: a scene view of the level. The player's input reaches the player through
    /// the player's own input map, which MovementComponent binds.
    /// </summary>
    public class GuiPlay : GUISceneview, IGUIScreen
    {
        public GuiPlay()
        {
            Name = "GuiPlay";
            Style = new GUIStyle();
            Size = new Vector2(1280, 720);
        }

        public void OnMainScreenWake(GUIControl mainGUI)
        {
        }
    }
}
