// Stand-in for the XNA Framework 3.1 gamer services (Microsoft.Xna.Framework.GamerServices): a
// billing and sign-in stand-in, not the real service. The game is unpaid: IsTrialMode stays true
// unless a test's own call sets SimulateTrialMode. ShowMarketplace buys nothing, ShowSignIn signs
// nobody in, and nobody is signed in unless a test adds a gamer.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    public static class Guide
    {
        public static bool SimulateTrialMode { get; set; }

        public static bool IsTrialMode
        {
            get { return SimulateTrialMode; }
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("marketplace: " + player);
        }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Console.WriteLine("sign-in");
        }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get; set; }
    }

    public class SignedInGamer
    {
        private readonly GamerPrivileges _privileges = new GamerPrivileges();

        public bool IsSignedInToLive { get; set; }

        public GamerPrivileges Privileges
        {
            get { return _privileges; }
        }
    }

    public class SignedInGamerCollection
    {
        private readonly Dictionary<PlayerIndex, SignedInGamer> _gamers = new Dictionary<PlayerIndex, SignedInGamer>();

        /// <summary>
        /// The gamer signed in on that controller, or null.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get
            {
                SignedInGamer gamer;
                return _gamers.TryGetValue(index, out gamer) ? gamer : null;
            }
        }

        /// <summary>
        /// For tests: signs a gamer in on a controller.
        /// </summary>
        public void Add(PlayerIndex index, SignedInGamer gamer)
        {
            _gamers[index] = gamer;
        }
    }

    public static class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; internal set; }
    }
}
