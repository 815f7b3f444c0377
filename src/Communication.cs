/*
 * Runs web requests as Unity coroutines on the component found on the GameViewer object and passes
 * a status and the response text to a callback. Do starts DoProcess, which steps Process to its
 * end and then reads the status and responceData fields that Process left behind. Process checks
 * the request every 0.2 seconds, stops after 10 seconds, and classifies a finished reply by its
 * first character.
 */
using System;
using System.Collections;
using UnityEngine;

public class Communication : MonoBehaviour
{
	public enum Status
	{
		Connecting,
		Success,
		Failed,
		ServerMaintenance,
		ServerError,
		ConnectionFailed,
		ConnectionTimeOut
	};

	private const float WAIT_TIME = 0.2f;

	private static Communication instance;

	private Status status;

	private string responceData = string.Empty;

	public static Communication Ins
	{
		get
		{
			if (instance == null) {
				instance = GameObject.Find ("GameViewer").GetComponent<Communication> ();
			}
			return instance;
		}
	}

	public void Do(Action<Status, string> after, string url, WWWForm form = null)
	{
		StartCoroutine (DoProcess (after, url, form));
	}

	private IEnumerator DoProcess(Action<Status, string> after, string url, WWWForm form)
	{
		// The request runs inside this coroutine, so its status is read before another request can overwrite it.
		var process = Process (url, form);
		while (process.MoveNext ())
		{
			yield return process.Current;
		}

		if (after != null)
		{
			after (status, responceData);
		}
	}

	private IEnumerator Process(string url, WWWForm form)
	{
		status = Status.Connecting;
		responceData = string.Empty;

		DateTime requestTime = DateTime.Now;
		TimeSpan timeout = new TimeSpan (0, 0, 10);
		// Supplying a form makes WWW send a POST; with no form the request is a GET.
		WWW www = form == null ? new WWW (url) : new WWW (url, form);

		while (!www.isDone)
		{
			if (timeout < (DateTime.Now - requestTime))
			{
				status = Status.ConnectionTimeOut;
				yield break;
			}
			yield return new WaitForSeconds (WAIT_TIME);
		}
		if (www.error != null)
		{
			status = Status.ConnectionFailed;
			yield break;
		}

		// Only the first character decides: "0…" gives Success, "1…" Failed and "3…"
		// ServerMaintenance, while any other first character or an empty body gives ServerError.
		switch (string.IsNullOrEmpty (www.text) ? '\0' : www.text[0])
		{
			case '0':
				status = Status.Success;
				break;
			case '1':
				status = Status.Failed;
				break;
			case '3':
				status = Status.ServerMaintenance;
				break;
			default:
				status = Status.ServerError;
				break;
		}

		// Set only for a finished, error-free request, so after a timeout or connection failure
		// the callback receives an empty string.
		responceData = www.text;
	}
}
