// Stand-in for UnityEngine.WWW: a GET through the UnityWebRequest stand-in, waited on as a yield instruction.
using UnityEngine.Networking;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		readonly UnityWebRequest m_Request;

		public WWW(string url)
		{
			m_Request = UnityWebRequest.Get(url);
			m_Request.SendWebRequest();
		}

		public override bool keepWaiting { get { return !m_Request.isDone; } }
		public string text { get { return m_Request.downloadHandler.text; } }
		public string error { get { return m_Request.result == UnityWebRequest.Result.Success ? null : m_Request.error; } }
	}
}
