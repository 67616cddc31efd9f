using System;
using UnityEngine;
using System.IO;
using System.Net;

public class InternetConnectionManger : MonoBehaviour {

	public GameObject NoInternetConnection;
	// Use this for initialization
	void Start () {
		// Runs once at start; this is a synchronous request, so the frame blocks until it returns
		// or fails.
		string htmlText = GetHtmlFromUri("http://google.com");
		if (htmlText == "")
		{
			NoInternetConnection.SetActive(true);
		}
		else if (htmlText.Contains("schema.org/WebPage"))
		{
			NoInternetConnection.SetActive(false);
		}
	}

	// Returns the HTML from a web resource, and returns an EmptyString if there are any errors.
	public string GetHtmlFromUri(string resource)
	{
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
		try
		{
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
			{
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				if (isSuccess)
				{
					using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
					{
						//We are limiting the array to 80 so we don't have
						//to parse the entire html document
						char[] cs = new char[80];
						int read = reader.Read(cs, 0, cs.Length);
						for (int i = 0; i < read; i++)
						{
							html += cs[i];
						}
					}
				}
			}
		}
		catch
		{
			// Any network or status failure collapses to an empty string, which Start treats as
			// offline.
			return "";
		}
		return html;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
