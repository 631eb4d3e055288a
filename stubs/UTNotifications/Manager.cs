// Stand-in for the UTNotifications push plug-in (UTNotifications): the Manager registers the device
// for push messages; Initialize reports a newly generated registration id through
// OnSendRegistrationId, as the push provider's reply would. No message is ever received.
using System;

namespace UTNotifications
{
    public class Manager
    {
        static Manager instance;
        public static Manager Instance => instance ?? (instance = new Manager());

        /// <summary>Raised with the provider's name and the device's registration id.</summary>
        public event Action<string, string> OnSendRegistrationId;

        public bool Initialize(bool willHandleReceivedNotifications, int startId = 0, bool incrementalId = false)
        {
            OnSendRegistrationId?.Invoke("FCM", Guid.NewGuid().ToString("N"));
            return true;
        }
    }
}

namespace UTNotifications.Native
{
    /// <summary>The scripts only name this namespace in a using directive.</summary>
    public static class Placeholder { }
}
