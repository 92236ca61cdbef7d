/*
 * Keeps one SignalR hub connection with three proxies and turns their server messages into C#
 * events that other code subscribes to. Init builds a new connection that carries the airdome ID
 * in its query string, registers the handlers and starts it. A failed start raises ThrowError and
 * returns false. After that, OnIDChanged moves the connection's group membership from the previous
 * airdome to the new one, and Disconnect stops the connection.
 */
using Microsoft.AspNet.SignalR.Client;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ARC.Mobile.DataClasses.Enum;

namespace ARC.Mobile
{
    public class ARCSignalR
    {
        static ARCSignalR instance;

        HubConnection hub;
        IHubProxy settingsProxy;
        IHubProxy restrictionsProxy;
        IHubProxy rDevStateProxy;
        /// <summary>
        /// Null until OnIDChanged first completes. Its value decides between AddToGroup and
        /// ChangeGroup.
        /// </summary>
        int? lastAirdomeID;

        public static ARCSignalR Instance { get { return instance ?? (instance = new ARCSignalR()); } }

        public event Action<TypeOfRequestDone> GotNewRequest;
        public event Action SettingsChanged;
        public event Action<TypeOfRequestDone, bool> GotRequestDone;
        public event Action GotRequestDied;
        public event Action ThrowError;
        public event Action RDevAlive;
        public event Action RDevPlcUnavailable;

        ARCSignalR()
        {
            hub = new HubConnection(Config.SignalRConnString);
        }

        public bool IsConnected => hub.State == ConnectionState.Connected;
        public bool Disconnected => hub.State == ConnectionState.Disconnected;

        public async Task<bool> Init(int? airdomeID = null)
        {
            // Replaces the connection made in the constructor, so the handlers registered below
            // belong only to this new hub.
            hub = new HubConnection(Config.SignalRConnString, new Dictionary<string, string>() { { "airdomeID", airdomeID.ToString() } });
            settingsProxy = hub.CreateHubProxy("SettingsHub");
            restrictionsProxy = hub.CreateHubProxy("RestrictionsHub");
            rDevStateProxy = hub.CreateHubProxy("RDevStateHub");
            settingsProxy.On<bool>("RequestDone", (success) => GotRequestDone(TypeOfRequestDone.Settings, success));
            settingsProxy.On("RequestDied", () => GotRequestDied?.Invoke());
            settingsProxy.On("NewRequest", () => GotNewRequest(TypeOfRequestDone.Settings));
            settingsProxy.On("SettingsChanged", () => SettingsChanged?.Invoke());
            restrictionsProxy.On<bool>("RequestDone", (success) => GotRequestDone(TypeOfRequestDone.Restrictions, success));
            restrictionsProxy.On("NewRequest", () => GotNewRequest(TypeOfRequestDone.Restrictions));
            rDevStateProxy.On("PlcUnavailable", () => RDevPlcUnavailable?.Invoke());
            rDevStateProxy.On("Alive", () => RDevAlive?.Invoke());
            try
            {
                await hub.Start();
                return true;
            }
            catch
            {
                ThrowError?.Invoke();
            }
            return false;
        }

        public async Task OnIDChanged(int airdomeID)
        {
            // The proxies exist only after Init has run, so Init must come first. ChangeGroup
            // receives the new ID first and the old ID second.
            if(lastAirdomeID != null)
            {
                await settingsProxy.Invoke("ChangeGroup", airdomeID, lastAirdomeID);
                await restrictionsProxy.Invoke("ChangeGroup", airdomeID, lastAirdomeID);
                await rDevStateProxy.Invoke("ChangeGroup", airdomeID, lastAirdomeID);
            }
            else
            {
                await settingsProxy.Invoke("AddToGroup", airdomeID);
                await restrictionsProxy.Invoke("AddToGroup", airdomeID);
                await rDevStateProxy.Invoke("AddToGroup", airdomeID);
            }
            // Set only after all three calls complete. If one call throws, the next call repeats
            // the same group action with the old ID.
            lastAirdomeID = airdomeID;          
        }

        public void Disconnect()
        {
            // Stop waits up to five seconds for the connection to close.
            if(hub != null && hub.State != ConnectionState.Disconnected)
            hub.Stop(new TimeSpan(0, 0, 5));
        }
    }
}
