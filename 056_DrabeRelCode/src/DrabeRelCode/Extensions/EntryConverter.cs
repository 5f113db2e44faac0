/*
 * Abstract base whose subclasses turn a named, typed value into an upnmhj result.
 */
using System;
namespace DrabeRelCode.Extensions
{
	internal abstract class EntryConverter
	{
		public abstract upnmhj Convert(string name, Type type, object value);
	}
}
