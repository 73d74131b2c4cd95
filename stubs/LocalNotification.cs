// Stand-in for the device's local notification service (no plug-in is named by the game): it prints
// what it would cancel.
using System;

public static class LocalNotification
{
	public static void CancelAll()
	{
		Console.WriteLine("notifications: all pending cancelled");
	}
}
