/*
 * Returns the current Firebase instance ID token to shared code, registered through the
 * Xamarin.Forms dependency service.
 */
using Firebase.Iid;
using NordeFen.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(NordeFen.Droid.Dependency.FirebaseNotification))]
namespace NordeFen.Droid.Dependency
{
    public class FirebaseNotification : IPushNotification
    {
        public string GetToken() => FirebaseInstanceId.Instance.Token;
    }
}
