/*
 * Holds one combined delegate per message type in two static tables, one per message set, and
 * guards changes to them through the generic Adding, Removing and Removed. A caller runs Adding or
 * Removing before combining or subtracting its delegate and Removed after, so the key exists for
 * the cast and goes once empty.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The plumbing that Messenger and PublicMessenger share: the listener tables and their rules. A message
/// may be sent with no listener, and a message whose last listener goes is dropped from its table.
/// </summary>
public static class MessengerInternal
{
	public static Dictionary<MessengerMessageType, Delegate> eventTable = new Dictionary<MessengerMessageType, Delegate>();
	public static Dictionary<PublicMessengerMessageType, Delegate> publicEventTable = new Dictionary<PublicMessengerMessageType, Delegate>();
	/// <summary>
	/// OnBroadcasting throws only under REQUIRE_LISTENER, so this default lets a message go out
	/// with no key in the table.
	/// </summary>
	public static readonly MessengerMode DEFAULT_MODE = MessengerMode.DONT_REQUIRE_LISTENER;

	public class ListenerException : Exception
	{
		public ListenerException(string message) : base(message) { }
	}

	public class BroadcastException : Exception
	{
		public BroadcastException(string message) : base(message) { }
	}

	public static void OnListenerAdding(MessengerMessageType eventType, Delegate listener) { Adding(eventTable, eventType, listener); }
	public static void OnListenerRemoving(MessengerMessageType eventType, Delegate listener) { Removing(eventTable, eventType, listener); }
	public static void OnListenerRemoved(MessengerMessageType eventType) { Removed(eventTable, eventType); }
	public static void OnBroadcasting(MessengerMessageType eventType, MessengerMode mode)
	{
		if (mode == MessengerMode.REQUIRE_LISTENER && !eventTable.ContainsKey(eventType))
			throw new BroadcastException("Broadcasting " + eventType + ", which requires a listener, and nobody listens");
	}
	public static BroadcastException CreateBroadcastSignatureException(MessengerMessageType eventType) { return SignatureException(eventType); }

	public static void Adding<K>(Dictionary<K, Delegate> table, K eventType, Delegate listener)
	{
		Delegate d;
		// A first listener finds no key; a null slot is put in so the caller's lookup and cast
		// succeed, and null plus the handler is just the handler.
		if (!table.TryGetValue(eventType, out d))
			table[eventType] = null;
		else if (d != null && d.GetType() != listener.GetType())
			throw new ListenerException("Adding a listener of type " + listener.GetType().Name + " for " + eventType + ", whose listeners are of type " + d.GetType().Name);
	}

	public static void Removing<K>(Dictionary<K, Delegate> table, K eventType, Delegate listener)
	{
		Delegate d;
		// An unknown key also gets a null slot, so the caller's subtraction runs and Removed drops
		// the key again.
		if (!table.TryGetValue(eventType, out d))
			table[eventType] = null;
		else if (d != null && d.GetType() != listener.GetType())
			throw new ListenerException("Removing a listener of type " + listener.GetType().Name + " for " + eventType + ", whose listeners are of type " + d.GetType().Name);
	}

	public static void Removed<K>(Dictionary<K, Delegate> table, K eventType)
	{
		Delegate d;
		// With two listeners, removing one leaves a delegate and the key stays.
		if (table.TryGetValue(eventType, out d) && d == null)
			table.Remove(eventType);
	}

	public static BroadcastException SignatureException(object eventType)
	{
		return new BroadcastException("Broadcasting " + eventType + " with a signature that its listeners don't have");
	}
}
