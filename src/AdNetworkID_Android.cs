/// <summary>
/// The ad networks' ids on Android; placeholders.
/// </summary>
public static class AdNetworkID_Android {

	public const string HEYZAP_PUBLISHER_ID = "PUBLISHER_ID";
}
