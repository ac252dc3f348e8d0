namespace RideShare.Core
{
    /// <summary>
    /// this class is responsible for storing and manipulating system parameters.
    /// </summary>
    public class AppSettings
    {
        #region CONSTANTS

        /// <summary>
        /// Not readonly, so it can be replaced at runtime, unlike the readonly values around it.
        /// </summary>
        public static string FacebookAppId = "YOUR_FACEBOOK_APP_ID";
        public static readonly string FacebookPageURL = "https://www.facebook.com/carpoolpage";
        public static readonly string FacebookFanPageID = "YOUR_FACEBOOK_FAN_PAGE_ID";
        /// <summary>
        /// Every reader shares this one array, so changing an element changes it for all of them.
        /// </summary>
        public static string[] FacebookPermissions = { "public_profile", "email" };

        public static readonly string ApiUrl_PRD = System.Environment.GetEnvironmentVariable("RIDESHARE_API_URL") ?? "https://api.carpool.example";
        public static readonly string UDPServerIP_PRD = System.Environment.GetEnvironmentVariable("RIDESHARE_UDP_SERVER") ?? "position.carpool.example";

        public static readonly string ApiUrl_STG = System.Environment.GetEnvironmentVariable("RIDESHARE_STAGING_API_URL") ?? "https://api-staging.carpool.example/";
        public static readonly string UDPServerIP_STG = System.Environment.GetEnvironmentVariable("RIDESHARE_STAGING_UDP_SERVER") ?? "position-staging.carpool.example";

        /// <summary>
        /// ApiUrl and UDPServerIP start on the production values. Assigning the _STG values
        /// redirects every later GetApiUrlFor call and every reader of UDPServerIP.
        /// </summary>
        public static string ApiUrl = ApiUrl_PRD;
        public static string UDPServerIP = UDPServerIP_PRD;

        public static readonly string VoucherCodeForStaging = "YOUR_STAGING_VOUCHER_CODE";

        /// <summary>
        /// Pairs with UDPServerIP. It stays fixed whichever host is chosen.
        /// </summary>
        public static readonly int UDPServerPort = 6969;

        public static readonly string GoogleAnalyticsTrackingId = "YOUR_GOOGLE_ANALYTICS_TRACKING_ID";

        public static readonly double DelayToCallGeocodingOnHomeView = 1;

        public static int TimeoutForHttpCalls = 20;

        public static string GooglePlacesAPIKey = "YOUR_GOOGLE_PLACES_API_KEY";

        public static string DriverSignUpUrl = "http://www.carpool.example";

        /// <summary>
        /// Defaults to false, and nothing in this class sets it.
        /// </summary>
        public static bool iOS6Device = false;

        public static readonly string AdjustTouchToken = "YOUR_ADJUST_TOUCH_TOKEN";
        public static readonly string AdjustDroidToken = "YOUR_ADJUST_DROID_TOKEN";

        /// <summary>
        /// The STG and PRD pairs mirror the ApiUrl_STG and ApiUrl_PRD split. This class never picks
        /// between them.
        /// </summary>
        public static readonly string Ad4PushPartnerID_STG = "YOUR_AD4PUSH_PARTNER_ID_STG";
        public static readonly string Ad4PushPrivateKey_STG = "YOUR_AD4PUSH_PRIVATE_KEY_STG";

        public static readonly string Ad4PushPartnerID_PRD = "YOUR_AD4PUSH_PARTNER_ID_PRD";
        public static readonly string Ad4PushPrivateKey_PRD = "YOUR_AD4PUSH_PRIVATE_KEY_PRD";

        /// <summary>
        /// Defaults to None until something assigns another level.
        /// </summary>
        public static Logger.LogLevel LogLevel = Logger.LogLevel.None;

        #endregion


        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AppSettings()
        {
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Gets or sets the path for the Akavache database.
        /// </summary>
        /// <value>The Akavache database path.</value>
        public static string AkavacheDatabasePath { get; set; }


        /// <summary>
        /// Gets or sets the path for the database.
        /// </summary>
        /// <value>The database path.</value>
        public static string SQLiteDatabasePath { get; set; }

        /// <summary>
        /// Gets or sets the locale.
        /// </summary>
        /// <value>The locale.</value>
        public static string Locale { get; set; }

        /// <summary>
        /// Gets or sets the area code.
        /// </summary>
        /// <value>The area code.</value>
        public static string AreaCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the area.
        /// </summary>
        /// <value>The name of the area.</value>
        public static string AreaName { get; set; }

        /// <summary>
        /// Gets or sets the pubnub subscribe key.
        /// </summary>
        /// <value>The pubnub subscribe key.</value>
        public static string PubnubSubscribeKey { get; set; }

        /// <summary>
        /// Gets or sets the pubnub publish key.
        /// </summary>
        /// <value>The pubnub publish key.</value>
        public static string PubnubPublishKey { get; set; }

        /// <summary>
        /// Gets or sets the app version identifier.
        /// </summary>
        /// <value>The app version identifier.</value>
        public static string AppVersionIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the device model.
        /// </summary>
        /// <value>The device model.</value>
        public static string DeviceModel { get; set; }


        #endregion

        /// <summary>
        /// Gets or sets the facebook user info.
        /// </summary>
        /// <value>The facebook user info.</value>
        public static Models.FacebookUserEntity FacebookUserInfo { get; set; }

        /// <summary>
        /// Gets or sets the driver hash.
        /// </summary>
        /// <value>The driver hash.</value>
        public static string DriverHash { get; set; }

        /// <summary>
        /// Gets or sets the driver UDP hash.
        /// </summary>
        /// <value>The driver UDP hash.</value>
        public static string DriverUdpHash { get; set; }


        /// <summary>
        /// Gets or sets the geo coder config.
        /// </summary>
        /// <value>The geo coder config.</value>
        public static Models.GeoCoderConfig GeoCoderConfig { get; set; }


        /// <summary>
        /// Gets or sets the app update URL.
        /// </summary>
        /// <value>The app update URL.</value>
        public static string AppUpdateUrl { get; set; }

        /// <summary>
        /// Gets or sets the user support 's Phone.
        /// </summary>
        public static string UserSupportPhone { get; set; }

        /// <summary>
        /// Gets or sets the user support 's email.
        /// </summary>
        public static string UserSupportEmail { get; set; }

        /// <summary>
        /// Gets or sets the driver support's Phone.
        /// </summary>
        public static string DriverSupportPhone { get; set; }

        /// <summary>
        /// Gets or sets the driver support's email.
        /// </summary>
        public static string DriverSupportEmail { get; set; }

        /// <summary>
        /// Gets the support 's Phone number base on driver/user mode.
        /// </summary>
        public static string SupportPhone
        {
            get
            {
                // App.Instance is read on every get, so it must already exist. The result follows
                // driver-mode changes without reassigning anything.
                return App.Instance.DriverMode.IsActive ? DriverSupportPhone : UserSupportPhone;
            }
        }

        /// <summary>
        /// Gets the support 's Email address base on driver/user mode.
        /// </summary>
        public static string SupportEmail
        {
            get
            {
                // Same rule as SupportPhone. Each mode keeps its own email, and either may still
                // be null if never assigned.
                return App.Instance.DriverMode.IsActive ? DriverSupportEmail : UserSupportEmail;
            }
        }


        /// <summary>
        /// Gets or sets the referral code.
        /// </summary>
        /// <value>The referral code.</value>
        public static string ReferralCode { get; set; }

        /// <summary>
        /// Gets or sets the referral amount.
        /// </summary>
        /// <value>The referral amount.</value>
        public static int ReferralAmount { get; set; }

        /// <summary>
        /// Gets or sets the reward amount.
        /// </summary>
        /// <value>The reward amount.</value>
        public static int RewardAmount { get; set; }

        /// <summary>
        /// Null until assigned, like every static auto-property in this class.
        /// </summary>
        public static ShareMessagesJsonEntity ShareMessages { get; set; }

        /// <summary>
        /// False until assigned.
        /// </summary>
        public static bool iPhone4Inches { get; set; }


        public static string GetApiUrlFor(string method)
        {
            return string.Format("{0}/{1}", ApiUrl.TrimEnd('/'), method);
        }

    }
}
