// Stand-in for the sproto C# runtime: the table that binds each message type to its tag and to
// its request and response layouts. The generated Protocol class fills it in its constructor.
using System;
using System.Collections.Generic;

namespace Sproto
{
	public class ProtocolBase
	{
		private readonly Dictionary<Type, int> tags = new Dictionary<Type, int>();
		private readonly Dictionary<int, Type> protocols = new Dictionary<int, Type>();
		private readonly Dictionary<int, Type> requests = new Dictionary<int, Type>();
		private readonly Dictionary<int, Type> responses = new Dictionary<int, Type>();

		/// <summary>The table itself, as the generated code and its callers reach it.</summary>
		public ProtocolBase Protocol { get { return this; } }

		public void SetProtocol<T>(int tag)
		{
			tags[typeof(T)] = tag;
			protocols[tag] = typeof(T);
		}

		public void SetRequest<T>(int tag) where T : SprotoTypeBase, new()
		{
			requests[tag] = typeof(T);
		}

		public void SetResponse<T>(int tag) where T : SprotoTypeBase, new()
		{
			responses[tag] = typeof(T);
		}

		/// <summary>The tag of a message type; throws for a type that was never registered.</summary>
		public int this[Type protocolType]
		{
			get
			{
				int tag;
				if (!tags.TryGetValue(protocolType, out tag)) throw new KeyNotFoundException("sproto: no tag for " + protocolType);
				return tag;
			}
		}

		public bool HasProtocol(Type protocolType)
		{
			return tags.ContainsKey(protocolType);
		}

		public Type GetProtocolType(int tag)
		{
			Type t;
			return protocols.TryGetValue(tag, out t) ? t : null;
		}

		public Type GetRequestType(int tag)
		{
			Type t;
			return requests.TryGetValue(tag, out t) ? t : null;
		}

		public Type GetResponseType(int tag)
		{
			Type t;
			return responses.TryGetValue(tag, out t) ? t : null;
		}

		/// <summary>Decodes the bytes from offset on as the request of the tag; null when it has none.</summary>
		public SprotoTypeBase GenRequest(int tag, byte[] data, int offset)
		{
			return Gen(GetRequestType(tag), data, offset);
		}

		/// <summary>Decodes the bytes from offset on as the response of the tag; null when it has none.</summary>
		public SprotoTypeBase GenResponse(int tag, byte[] data, int offset)
		{
			return Gen(GetResponseType(tag), data, offset);
		}

		private static SprotoTypeBase Gen(Type type, byte[] data, int offset)
		{
			if (type == null) return null;
			SprotoTypeBase obj = (SprotoTypeBase)Activator.CreateInstance(type);
			if (data != null) obj.init(data, offset, data.Length - offset);
			return obj;
		}
	}
}
