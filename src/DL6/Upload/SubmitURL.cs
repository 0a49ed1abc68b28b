using System.Net;
using System.IO;

namespace DL6.Upload
{
	class SubmitURL
	{
		/// <summary>
		/// Sends a GET request to the URL and returns the response body as a string, adding proxy
		/// credentials from Upload when a proxy user is set.
		/// </summary>
		public static string send(string u)
		{
			HttpWebRequest req = (HttpWebRequest) WebRequest.Create(u);
			req.Method = "GET";
			if (Upload.proxyUser != "") req.Proxy.Credentials = new NetworkCredential(Upload.proxyUser, Upload.proxyPassword);
			using (WebResponse resp= req.GetResponse())
			using (StreamReader sr=new StreamReader(resp.GetResponseStream()))
                return sr.ReadToEnd();
		}
	}
}
