using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;

/// <summary>
/// Receives the push service's answer to a sent push and logs it.
/// </summary>
public class Callback : App42CallBack {

	public void OnSuccess(object response)
	{
		Debug.Log ("App42 push sent=" + response);
	}

	public void OnException(Exception e)
	{
		Debug.Log ("App42 push failed=" + e);
	}
}
