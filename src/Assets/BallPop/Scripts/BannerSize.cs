/// <summary>
/// Five banner ad sizes, with the same names and order as AdSize.
/// </summary>
public enum BannerSize {
	Banner,
	IABBanner,
	Leaderboard,
	MediumRectangle,
	SmartBanner
}
