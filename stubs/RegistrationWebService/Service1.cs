// Stand-in for the TalsaTo licence/registration web service (web reference RegistrationWebService.Service1),
// which adds and removes the registered users of a licence key. No licence server is to be had here: every
// request is refused, so no user is ever registered or removed through it.
using System;

namespace RegistrationWebService
{
    public class Service1
    {
        /// <summary>Registers user against the licence key for product: refused.</summary>
        public void addUser2(string licenseKey, string user, string product)
        {
            throw Refusal("add", user, product);
        }

        /// <summary>Removes user from the licence key's registered users for product: refused.</summary>
        public void removeUser2(string licenseKey, string user, string product)
        {
            throw Refusal("remove", user, product);
        }

        private static InvalidOperationException Refusal(string action, string user, string product)
        {
            return new InvalidOperationException("The registration service refused to " + action + " user '" + user + "' for " + product + ": no licence server is available.");
        }
    }
}
