// Stand-in for the Facebook SDK's result of a call.
public class FBResult
{
}
