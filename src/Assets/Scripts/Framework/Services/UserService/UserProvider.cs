/*
 * Gives the player a persistent ID and reads the Android advertising ID. Awake loads the ID from
 * PlayerPrefs; on first run it builds one from the device's Android ID, or from a new GUID, hashes
 * it with MD5 and saves it, so later sessions return the same value.
 */
using UnityEngine;

namespace Assets.Scripts.Framework.Services.UserService
{
    public class UserProvider : Provider, User
    {
        #region PRIVATE FIELDS

        private const string USERSERVICE_USERID_KEY = "userService_UserId";
        private string userId;

        #endregion

        #region PROVIDER LIFECYCLE METHODS

        public void Awake()
        {
            // An empty string is the "not stored yet" marker, which triggers generation and
            // saving.
            userId = PlayerPrefs.GetString(USERSERVICE_USERID_KEY, string.Empty);
            if (userId == string.Empty)
            {
                userId = GenerateUserId();

                // Saving here means generation runs only once per install, unless PlayerPrefs is
                // cleared.
                PlayerPrefs.SetString(USERSERVICE_USERID_KEY, userId);
            }

            Debug.Log(">>>>>> USER ID " + userId);
        }

        public void Start()
        {
        }

        public void Destroy()
        {
        }

        #endregion

        #region USER METHODS

        /// <summary>
        /// Returns an unique identifier for this player.
        /// </summary>
        public string GetUserID()
        {
            return userId;
        }

        /// <summary>
        /// Always goes through the Android bridge, whatever the platform.
        /// </summary>
        public string GetIDFA()
        {
            return GetAndroidIDFA();
        }

        #endregion

        #region PRIVATE METHODS

        private string GetiOSIDFA()
        {
            return string.Empty;
        }

        private string GetAndroidIDFA()
        {
            // Any failure in the Java calls, such as a missing class or no activity, is logged and
            // yields an empty string.
            try
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject context = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                //google ad Id
                AndroidJavaClass client = new AndroidJavaClass("com.google.android.gms.ads.identifier.AdvertisingIdClient");
                AndroidJavaObject adInfo = client.CallStatic<AndroidJavaObject>("getAdvertisingIdInfo", context);
                string advertisingId = adInfo.Call<string>("getId").ToString();
                bool trackingEnabled = adInfo.Call<bool>("isLimitAdTrackingEnabled");
                // The ID is returned only when the user has not limited ad tracking; otherwise the
                // result is empty.
                if (!trackingEnabled)
                {
                    return advertisingId;
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("[UserProvider] Error getting Android IDFA: " + e.Message);
                return string.Empty;
            }
            return string.Empty;
        }

        private string GenerateUserId()
        {
            string custom_id = null;

            // These Java calls are not wrapped in a try block, so a failure here propagates out of
            // Awake.
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject context = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            // Obtenemos el Android ID
            AndroidJavaClass utils = new AndroidJavaClass("com.gramgames.utilitylibrary.Utilities");
            custom_id = utils.CallStatic<string>("GetAndroidID", context);

            // A null or empty Android ID falls back to a random GUID, so an ID is always produced.
            if ((custom_id == null) || (custom_id == string.Empty))
            {
                custom_id = System.Guid.NewGuid().ToString();
            }

            // Hashing gives a fixed-length 32-character hex ID whatever the source string was.
            return MD5Tool.CalculateMD5Hash(custom_id);
        }

        #endregion
    }
}
