// Stand-in for Microsoft.Xna.Framework.GamerServices (XNA 3.1), which MonoGame does not have and no
// package serves. It holds only the members the game calls. Nobody is signed in and nothing can be
// bought here: the game answers as an unpaid trial. Storage device selection hands the game a device at
// once, through the callback, as XNA did on Windows.
using System;
using System.Threading;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        // Unpaid: only a test's own call may set it otherwise
        public static bool IsTrialMode { get; internal set; } = true;

        // No guide window is ever shown here
        public static bool IsVisible { get; private set; }

        // There is no marketplace: nothing is bought, the game stays in trial
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        // There is no sign-in service: nobody signs in
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            DeviceSelection result = new DeviceSelection(state);
            if (callback != null)
                callback(result);
            return result;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((DeviceSelection)result).device;
        }

        private class DeviceSelection : IAsyncResult
        {
            public StorageDevice device = new StorageDevice();
            public DeviceSelection(object state) { AsyncState = state; }
            public object AsyncState { get; private set; }
            public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }

    public class SignedInGamer
    {
        public static readonly SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();
        public bool IsSignedInToLive { get; private set; }
        public bool IsGuest { get; private set; }
        public GamerPrivileges Privileges { get; private set; }
    }

    public class SignedInGamerCollection
    {
        // Nobody is signed in
        public SignedInGamer this[PlayerIndex index] { get { return null; } }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get { return false; } }
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }
}
