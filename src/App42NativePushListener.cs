/// <summary>
/// Callbacks the native push layer uses for token, message and error.
/// </summary>
public interface App42NativePushListener 
{		
	void onDeviceToken(string regId);
	
	void onMessage(string message);
	
	void onError(string error);
}
