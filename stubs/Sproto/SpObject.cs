// Stand-in for the sproto runtime's dynamic value: a table, an array or a plain value
// (boolean, integer, long, string or any other object).
using System.Collections.Generic;

// In the global namespace, where GenericProperty.cs looks for it.
public class SpObject
{
	public enum ArgType
	{
		Null,
		Table,
		Array,
		Boolean,
		Int,
		Long,
		String,
		Object,
	}

	private ArgType type;
	private object value;

	public SpObject()
	{
		type = ArgType.Null;
	}

	public SpObject(ArgType type)
	{
		this.type = type;
		if (type == ArgType.Table) value = new Dictionary<string, SpObject>();
		else if (type == ArgType.Array) value = new List<SpObject>();
	}

	public SpObject(object value)
	{
		this.value = value;
		if (value == null) type = ArgType.Null;
		else if (value is bool) type = ArgType.Boolean;
		else if (value is int) type = ArgType.Int;
		else if (value is long) type = ArgType.Long;
		else if (value is string) type = ArgType.String;
		else type = ArgType.Object;
	}

	public bool IsTable() { return type == ArgType.Table; }
	public bool IsArray() { return type == ArgType.Array; }
	public bool IsBoolean() { return type == ArgType.Boolean; }
	public bool IsInt() { return type == ArgType.Int; }
	public bool IsLong() { return type == ArgType.Long; }
	public bool IsString() { return type == ArgType.String; }

	public Dictionary<string, SpObject> AsTable() { return value as Dictionary<string, SpObject>; }
	public List<SpObject> AsArray() { return value as List<SpObject>; }
	public bool AsBoolean() { return (bool)value; }
	public int AsInt() { return value is long ? (int)(long)value : (int)value; }
	public long AsLong() { return value is int ? (int)value : (long)value; }
	public string AsString() { return value as string; }

	public void Insert(string key, SpObject obj)
	{
		AsTable()[key] = obj;
	}

	public void Append(SpObject obj)
	{
		AsArray().Add(obj);
	}
}
