/*
 * Removes retained ReactiveUI MessageBus messages for a contract. ClearRetainedMessage does it by
 * sending a default value, and RemoveContract uses reflection on the bus's private contract
 * dictionary. The dictionary field is resolved once per process, first by its name and then by its
 * type shape. Both methods do nothing for a null or empty contract. RemoveContract also does
 * nothing when no matching field was found or when MessageBus.Current is not a MessageBus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ReactiveUI;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

/// <summary>
/// ReactiveUI's MessageBus.ListenIncludeLatest is implemented as:
/// SendMessage(default, contract) + Listen(contract).
/// After the first message, replaying the retained message would call back into a mounted view.
/// </summary>
internal static class MessageBusContractCleaner
{
    /// <summary>
    /// Resolved once at type initialisation; a null result turns RemoveContract into a no-op.
    /// </summary>
    private static readonly FieldInfo? _busField = ResolveBusField();

    private static FieldInfo? ResolveBusField()
    {
        var messageBusType = typeof(MessageBus);

        // Tries the field named "_messageBus" first and, if its shape does not match, falls back
        // to scanning every private instance field.
        var namedBusField = messageBusType.GetField("_messageBus", BindingFlags.Instance | BindingFlags.NonPublic);
        if (IsContractDictionary(namedBusField))
        {
            return namedBusField;
        }

        foreach (var field in messageBusType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
        {
            if (IsContractDictionary(field))
            {
                return field;
            }
        }

        return null;
    }

    private static bool IsContractDictionary(FieldInfo? field)
    {
        if (field == null || !field.FieldType.IsGenericType)
        {
            return false;
        }

        var genericArguments = field.FieldType.GetGenericArguments();
        // Accepts only a generic IDictionary keyed by a (Type, string) tuple whose value type is
        // named NotAWeakReference.
        return genericArguments.Length == 2
               && genericArguments[0] == typeof((Type, string))
               && genericArguments[1].Name == "NotAWeakReference"
               && typeof(IDictionary).IsAssignableFrom(field.FieldType);
    }

    public static void ClearRetainedMessage<T>(string contract)
    {
        if (string.IsNullOrEmpty(contract))
        {
            return;
        }

        // Sending default(T) replaces the retained message, and listeners on the contract receive
        // that default as well.
        MessageBus.Current.SendMessage(default(T), contract);
    }

    public static void RemoveContract(string contract)
    {
        if (string.IsNullOrEmpty(contract)
            || _busField == null
            || MessageBus.Current is not MessageBus messageBus
            || _busField.GetValue(messageBus) is not IDictionary dictionary)
        {
            return;
        }

        // Locks on the dictionary instance itself while reading and removing.
        lock (dictionary)
        {
            // Keys are collected first because removing entries while enumerating the dictionary
            // would throw. Example: for keys (A,"x"), (B,"x") and (A,"y") with contract "x", the
            // first two are removed.
            List<object>? keysToRemove = null;
            foreach (DictionaryEntry entry in dictionary)
            {
                if (entry.Key is ValueTuple<Type, string> tuple && tuple.Item2 == contract)
                {
                    keysToRemove ??= [];
                    keysToRemove.Add(entry.Key);
                }
            }

            if (keysToRemove == null)
            {
                return;
            }

            foreach (var keyToRemove in keysToRemove)
            {
                dictionary.Remove(keyToRemove);
            }
        }
    }
}
