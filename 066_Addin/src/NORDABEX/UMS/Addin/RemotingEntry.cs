/*
 * Pairs a Type with an object URI string; both are fixed at construction and exposed read-only.
 */
using System;

namespace NORDABEX.UMS.Addin
{
	public class RemotingEntry
	{
		private readonly Type _Type;
		private readonly string _ObjectURI;

		public Type Type { get { return _Type; } }
		public string ObjectURI { get { return _ObjectURI; } }

		public RemotingEntry(Type Type, string ObjectURI)
		{
			_Type = Type;
			_ObjectURI = ObjectURI;
		}
	}
}
