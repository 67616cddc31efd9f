/*
 * Mobile handler adding three callbacks that each take the native message string: access token
 * refresh, deferred app link fetch and app invite completion.
 */
using Facebook.Unity;

namespace Facebook.Unity.Mobile
{
    internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler
    {
        void OnRefreshCurrentAccessTokenComplete(string message);

        void OnFetchDeferredAppLinkComplete(string message);

        void OnAppInviteComplete(string message);
    }
}
