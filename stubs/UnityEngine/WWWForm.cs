using System.Collections.Generic;
using System.Collections.Specialized;

// Stand-in for the engine's WWWForm: fields are posted form-encoded; binary data is held for the
// Facebook stand-in's API call.
namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly NameValueCollection fields = new NameValueCollection();
		internal readonly Dictionary<string, byte[]> binaryData = new Dictionary<string, byte[]>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(fieldName, value);
		}

		public void AddBinaryData(string fieldName, byte[] contents, string fileName)
		{
			binaryData[fileName] = contents;
		}
	}
}
