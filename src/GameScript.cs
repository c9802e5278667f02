using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;

namespace StarterGame2D
{
}
