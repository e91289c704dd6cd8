/*
 * Gender values: zero for Unknown, one Male, two Female.
 */
namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown = 0,
		Male = 1,
		Female = 2,
	}
}
