// Stand-in for the Facebook SDK's HTTP methods.
namespace Facebook
{
	public enum HttpMethod
	{
		POST
	}
}
