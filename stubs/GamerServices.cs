// Stand-in for Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in, profiles, the Guide and
// the marketplace), which MonoGame does not have. Nothing here talks to a service: sign-in gives
// a local, offline profile; there is no store, so the game stays unpaid (trial mode).
using System;
using System.IO;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        private static bool isTrialMode = true;

        /// <summary>
        /// No system overlay is ever shown.
        /// </summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// True: nothing can be bought here. Only a test's own call sets it.
        /// </summary>
        public static bool IsTrialMode
        {
            get { return isTrialMode; }
            set { isTrialMode = value; }
        }

        /// <summary>
        /// Kept for the caller; it does not change IsTrialMode.
        /// </summary>
        public static bool SimulateTrialMode { get; set; }

        /// <summary>
        /// Signs a local, offline profile into the first free player slot at once.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            for (PlayerIndex index = PlayerIndex.One; index <= PlayerIndex.Four; index++)
            {
                if (Gamer.SignedInGamers[index] == null)
                {
                    SignedInGamer gamer = new SignedInGamer("Player " + ((int)index + 1));
                    Gamer.SignedInGamers.SignIn(index, gamer);
                    SignedInGamer.OnSignedIn(gamer);
                    return;
                }
            }
        }

        /// <summary>
        /// There is no store here: nothing is shown and nothing is bought.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public class Gamer
    {
        private static SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }

        public string Gamertag { get; private set; }

        public Gamer(string gamertag)
        {
            Gamertag = gamertag;
        }

        public GamerProfile GetProfile()
        {
            return new GamerProfile();
        }
    }

    public class SignedInGamer : Gamer
    {
        public static event EventHandler<SignedInEventArgs> SignedIn;
        public static event EventHandler<SignedOutEventArgs> SignedOut;

        public SignedInGamer(string gamertag)
            : base(gamertag)
        {
        }

        /// <summary>
        /// There is no Xbox LIVE here.
        /// </summary>
        public bool IsSignedInToLive
        {
            get { return false; }
        }

        public bool IsGuest
        {
            get { return false; }
        }

        internal static void OnSignedIn(SignedInGamer gamer)
        {
            if (SignedIn != null)
            {
                SignedIn(null, new SignedInEventArgs(gamer));
            }
        }
    }

    /// <summary>
    /// The signed-in gamers by player; null where nobody is signed in.
    /// </summary>
    public class SignedInGamerCollection
    {
        private SignedInGamer[] gamers = new SignedInGamer[4];

        public SignedInGamer this[PlayerIndex index]
        {
            get { return gamers[(int)index]; }
        }

        public int Count
        {
            get
            {
                int count = 0;
                foreach (SignedInGamer gamer in gamers)
                {
                    if (gamer != null)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        internal void SignIn(PlayerIndex index, SignedInGamer gamer)
        {
            gamers[(int)index] = gamer;
        }
    }

    public class SignedInEventArgs : EventArgs
    {
        public SignedInEventArgs(SignedInGamer gamer)
        {
            Gamer = gamer;
        }

        public SignedInGamer Gamer { get; private set; }
    }

    public class SignedOutEventArgs : EventArgs
    {
        public SignedInGamer Gamer { get; private set; }
    }

    public class GamerProfile
    {
        /// <summary>
        /// A placeholder picture, a PNG that Texture2D.FromStream reads.
        /// </summary>
        public Stream GetGamerPicture()
        {
            return typeof(GamerProfile).Assembly.GetManifestResourceStream("gamerpicture.png");
        }
    }

    /// <summary>
    /// The console's gamer services need no pumping here.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }
}
