// Stand-in for the Facebook SDK's result of a call: the answer's text, or an error.
public class FBResult
{
	public string Text { get; internal set; }

	public string Error { get; internal set; }
}
