// Stand-in for the App42 push service and its Unity plug-in (App42API, PushNotificationService,
// App42CallBack, App42Push). The service cannot be reached here: a push is delivered to the listener
// registered on this device.
using System;
using com.shephertz.app42.paas.sdk.csharp.push;

namespace com.shephertz.app42.paas.sdk.csharp
{
    public interface App42CallBack
    {
        void OnSuccess(object response);
        void OnException(Exception exception);
    }

    public static class App42API
    {
        internal static string loggedInUser;

        public static void Initialize(string apiKey, string secretKey) { }

        public static void SetLoggedInUser(string userName) { loggedInUser = userName; }

        public static PushNotificationService BuildPushNotificationService() { return new PushNotificationService(); }
    }
}

namespace com.shephertz.app42.paas.sdk.csharp.push
{
    public class PushNotificationService
    {
        /// <summary>Reaches this device only when that user is the one logged in here.</summary>
        public void SendPushMessageToUser(string userName, string message, App42CallBack callBack)
        {
            if (userName == App42API.loggedInUser)
                App42Push.receivePush(message);
            callBack.OnSuccess(message);
        }

        public void SendPushMessageToAll(string message, App42CallBack callBack)
        {
            App42Push.receivePush(message);
            callBack.OnSuccess(message);
        }
    }
}

public static class App42Push
{
    static App42NativePushListener listener;
    static string lastMessage = "";

    public static void setApp42PushListener(App42NativePushListener pushListener) { listener = pushListener; }

    /// <summary>Gives the listener a device token made for this device.</summary>
    public static void registerForPush(string projectNo)
    {
        listener?.onDeviceToken("android-" + projectNo + "-" + Environment.MachineName);
    }

    public static string getLastPushMessage() { return lastMessage; }

    public static string getDeviceType() { return "android"; }

    /// <summary>A push notification arriving on this device, as from the game's server.</summary>
    public static void receivePush(string message)
    {
        lastMessage = message;
        listener?.onMessage(message);
    }
}

// Namespaces that PlayAreaButtonManager names in using lines and nothing fills.
namespace App42CSharpSample { }
namespace App42Service { }
namespace Com.Shephertz.App42.CSharp.SampleApp.asynctask { }
namespace Com.Shephertz.App42.CSharp.SampleApp.util { }
namespace Com.Shephertz.App42.CSharp.SampleApp.signin { }
namespace Com.Shephertz.App42.CSharp.SampleApp.adapter { }
namespace com.shephertz.app42.paas.sdk.csharp.geo { }
namespace com.shephertz.app42.paas.sdk.csharp.user { }
