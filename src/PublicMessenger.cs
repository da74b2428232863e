/*
 * Adds, removes and broadcasts PublicCallback<T> listeners in the public table that
 * MessengerInternal owns, so every T shares one table and each message carries one argument type.
 */
using System;
using System.Collections.Generic;

// One parameter, over the public message set; the rules are MessengerInternal's.
public static class PublicMessenger<T>
{
	private static Dictionary<PublicMessengerMessageType, Delegate> eventTable = MessengerInternal.publicEventTable;

	public static void AddListener(PublicMessengerMessageType eventType, PublicCallback<T> handler)
	{
		MessengerInternal.Adding(eventTable, eventType, handler);
		eventTable[eventType] = (PublicCallback<T>)eventTable[eventType] + handler;
	}

	public static void RemoveListener(PublicMessengerMessageType eventType, PublicCallback<T> handler)
	{
		MessengerInternal.Removing(eventTable, eventType, handler);
		eventTable[eventType] = (PublicCallback<T>)eventTable[eventType] - handler;
		MessengerInternal.Removed(eventTable, eventType);
	}

	public static void Broadcast(PublicMessengerMessageType eventType, T arg1)
	{
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d))
		{
			// Listeners of another T fail this cast and raise the signature exception; a message
			// with no key is ignored.
			PublicCallback<T> callback = d as PublicCallback<T>;
			if (callback == null)
				throw MessengerInternal.SignatureException(eventType);
			callback(arg1);
		}
	}
}
