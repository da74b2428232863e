/*
 * Typed one-argument message bus over the table shared in MessengerInternal. Each message type
 * holds one multicast Callback<T> that AddListener and RemoveListener combine, and Broadcast
 * invokes it after MessengerInternal checks the mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// One parameter
public static class Messenger<T>
{
	private static Dictionary<MessengerMessageType, Delegate> eventTable = MessengerInternal.eventTable;
	
	public static void AddListener(MessengerMessageType eventType, Callback<T> handler)
	{
		MessengerInternal.OnListenerAdding(eventType, handler);
		// The indexer read needs an entry for eventType to exist already. Adding to a null
		// delegate gives just the new handler.
		eventTable[eventType] = (Callback<T>)eventTable[eventType] + handler;
	}
	
	public static void RemoveListener(MessengerMessageType eventType, Callback<T> handler)
	{
		MessengerInternal.OnListenerRemoving(eventType, handler);
		eventTable[eventType] = (Callback<T>)eventTable[eventType] - handler;
		MessengerInternal.OnListenerRemoved(eventType);
	}
	
	public static void Broadcast(MessengerMessageType eventType, T arg1)
	{
		Broadcast(eventType, arg1, MessengerInternal.DEFAULT_MODE);
	}
	
	public static void Broadcast(MessengerMessageType eventType, T arg1, MessengerMode mode)
	{
		MessengerInternal.OnBroadcasting(eventType, mode);
		
		Delegate d;
		// A message type with no table entry is dropped without error.
		if (eventTable.TryGetValue(eventType, out d))
		{
 			// A delegate stored with a different parameter type fails this cast and raises the
 			// signature exception rather than being called.
 			Callback<T> callback = d as Callback<T>;
			
			if (callback != null)
			{
				callback(arg1);
			}
			else
			{
				throw MessengerInternal.CreateBroadcastSignatureException(eventType);
			}
		}
	}
}
