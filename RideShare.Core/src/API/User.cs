/*
 * Wraps the user routes: Facebook login, account creation and the profile on the bare user URL
 * with POST, GET and PUT, and the referral messages on user/share_messages. Every call goes
 * through RESTEngine, so replies arrive on a pool thread.
 */
using System;
using RideShare.Core.Models;

namespace RideShare.Core.API
{
    /// <summary>
    /// User endpoint client: login, sign-up, profile and referral messages.
    /// </summary>
    public class User : RESTClient
    {
        public User()
        {
            _methodUrl = "user";
        }

        public void Login(string token, string facebookId, Action<LoginSuccessfulJsonEntity> successCallback, Action<RESTError> errorCallback)
        {
            // The Facebook pair is the credential here. RESTEngine adds an Authorization header
            // only when a user token is already stored, so a first login goes without one.
            var login = new LoginRequestJsonEntity { FacebookId = facebookId, FacebookToken = token };
            engine.ExecutePOSTAsync<LoginRequestJsonEntity, LoginSuccessfulJsonEntity>(QueryStringFor(methodUrl, "login"), login, successCallback, errorCallback);
        }

        public void Create(CreateUserJsonEntity user, Action<UserCreatedSuccessfulJsonEntity> successCallback, Action<RESTError> errorCallback)
        {
            // POST to the bare URL, the same address GetUserInfo reads with GET and Update writes
            // with PUT.
            engine.ExecutePOSTAsync<CreateUserJsonEntity, UserCreatedSuccessfulJsonEntity>(methodUrl, user, successCallback, errorCallback);
        }

        // The profile comes back in the sign-up entity's fields (names, e-mail, phone).
        public void GetUserInfo(Action<CreateUserJsonEntity> successCallback, Action<RESTError> errorCallback)
        {
            engine.ExecuteGETAsync<CreateUserJsonEntity>(methodUrl, successCallback, errorCallback);
        }

        public void Update(UpdateUserJsonEntity user, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            // The callback gets the raw reply text, not a parsed entity.
            engine.ExecutePUTAsync<UpdateUserJsonEntity, string>(methodUrl, user, successCallback, errorCallback);
        }

        public void ShareMessages(Action<ShareMessagesJsonEntity> successCallback, Action<RESTError> errorCallback)
        {
            engine.ExecuteGETAsync<ShareMessagesJsonEntity>(QueryStringFor(methodUrl, "share_messages"), successCallback, errorCallback);
        }
    }
}
