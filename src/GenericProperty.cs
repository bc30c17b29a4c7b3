/*
 * Wraps one dynamically typed value (a number, bool, string, Unity object, arbitrary object, or a
 * nested string-keyed table or list of further wrappers) and converts it to and from LitJson and
 * SpObject trees. Each constructor walks its source recursively and picks a PropertyType tag.
 * Numbers and bools live in the overlapping DataUion fields, while strings, tables, lists and
 * objects live in a single object reference. Table and list accessors check the tag, and on a
 * mismatch they return an empty None property or empty collection, or do nothing, rather than
 * throwing. ToJSON and ToSpObj walk the tree back out the same way.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class GenericProperty
{

    /// <summary>
    /// 属性类型
    /// </summary>
    public enum PropertyType
    {
        /// <summary>
        /// None comes only from the type-only constructor; the string and int indexers return it
        /// for a missing key or a wrong-typed container, so lookups can be chained without null
        /// checks.
        /// </summary>
        kPropertyNone = 0,
        kPropertyCustom = 1, //自定义类型数据
        kPropertyTable = 2, //key-value的对象数据类型
        kPropertyList = 3, //list类型数据
        kPropertyInt = 4, //整型
        kPropertyLong = 5, //长整型
        kPropertyBool = 6, //布尔类型
        kPropertyFloat = 7, //Float类型
        kPropertyDouble = 8, //Double类型
        kPropertyString = 9, //String类型
        kPropertyObject = 10 //对象类型
    };
    //联合体数据
    [StructLayout(LayoutKind.Explicit)]
    public struct DataUion
    {
        /// <summary>
        /// All the fields share the same bytes, so only the one that matches _propertyType
        /// is meaningful, and reading another reinterprets its bits. Long has its own field
        /// and Double is kept in the float field.
        /// </summary>
        [FieldOffset(0)]
        public int _intProperty;
        [FieldOffset(0)]
        public long _longProperty;
        [FieldOffset(0)]
        public bool _boolProperty;
        [FieldOffset(0)]
        public float _floatProperty;

    };

    //属性类型
    private PropertyType _propertyType = PropertyType.kPropertyCustom;
    //联合体数据
    private DataUion _uion = new DataUion();
    //对象类型
    private System.Object _customProperty;

    /*-----构造接口--------*/

    // Copy constructor
    public GenericProperty(GenericProperty data)
    {
        this._propertyType = data._propertyType;
        this._uion = data._uion;
        // The union struct is copied by value, but the object reference is shared, so a copied
        // table or list is the very same Dictionary or List and an Add through either copy shows
        // in both.
        this._customProperty = data._customProperty;
    }

    public GenericProperty(SpObject spObject)
    {
        // A null source leaves the field defaults: tag Custom, a zeroed union and a null object.
        if(spObject == null)
        {
            return;
        }

        // Containers are tested before scalars; an SpObject matching none of these checks keeps
        // the Custom tag with a null value.
        if (spObject.IsTable())
        {
            this._propertyType = PropertyType.kPropertyTable;
            Dictionary<string, GenericProperty> table = new Dictionary<string, GenericProperty>();
            Dictionary<string, SpObject> spObjTable = spObject.AsTable();
            foreach (KeyValuePair<string, SpObject> kv in spObjTable)
            {
                // Each child goes back through this constructor, so nested tables and arrays
                // become nested GenericProperty trees.
                table.Add(kv.Key, new GenericProperty(kv.Value));
            }
            _customProperty = table;
        }
        else if (spObject.IsArray())
        {
            this._propertyType = PropertyType.kPropertyList;
            List<GenericProperty> list = new List<GenericProperty>();
            List<SpObject> spObjList = spObject.AsArray();
            for (int i = 0, icnt = spObjList.Count; i < icnt; i++)
            {
                list.Add(new GenericProperty(spObjList[i]));
            }
            _customProperty = list;
        }
        else if (spObject.IsBoolean())
        {
            this._propertyType = PropertyType.kPropertyBool;
            this._uion = new DataUion();
            this._uion._boolProperty = spObject.AsBoolean();
        }
        else if (spObject.IsInt())
        {
            this._propertyType = PropertyType.kPropertyInt;
            this._uion = new DataUion();
            this._uion._intProperty = spObject.AsInt();
        }
        else if (spObject.IsLong())
        {
            this._propertyType = PropertyType.kPropertyLong;
            this._uion = new DataUion();
            this._uion._longProperty = spObject.AsLong();
        }
        else if (spObject.IsString())
        {
            this._propertyType = PropertyType.kPropertyString;
            this._customProperty = spObject.AsString();
        }
    }

    public GenericProperty(LitJson.JsonData data)
    {
        // As with SpObject, a null source leaves tag Custom with a zeroed union and a null object.
        if(data == null)
        {
            return;
        }

        if (data.IsObject)
        {
            this._propertyType = PropertyType.kPropertyTable;
            Dictionary<string, GenericProperty> table = new Dictionary<string, GenericProperty>();
            foreach (string key in data.Keys)
            {
                // Nested objects and arrays recurse through this same constructor.
                table.Add(key, new GenericProperty(data[key]));
            }
            _customProperty = table;
        }
        else if (data.IsArray)
        {
            this._propertyType = PropertyType.kPropertyList;
            List<GenericProperty> list = new List<GenericProperty>();
            for (int i = 0, icnt = data.Count; i < icnt; i++)
            {
                list.Add(new GenericProperty(data[i]));
            }
            _customProperty = list;
        }
        else if (data.IsBoolean)
        {
            this._propertyType = PropertyType.kPropertyBool;
            this._uion = new DataUion();
            this._uion._boolProperty = (bool)data;
        }
        else if (data.IsDouble)
        {
            this._propertyType = PropertyType.kPropertyDouble;
            this._uion = new DataUion();
            // The double is narrowed to float for storage while the tag still says Double, so 0.1
            // is held as about 0.100000001 and large or very precise values lose digits.
            this._uion._floatProperty = (float)(double)data;
        }
        else if (data.IsInt)
        {
            this._propertyType = PropertyType.kPropertyInt;
            this._uion = new DataUion();
            this._uion._intProperty = (int)data;
        }
        else if (data.IsLong)
        {
            this._propertyType = PropertyType.kPropertyLong;
            this._uion = new DataUion();
            this._uion._longProperty = (long)data;
        }
        else if (data.IsString)
        {
            this._propertyType = PropertyType.kPropertyString;
            this._customProperty = (string)data;
        }

    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="type"></param>
    public GenericProperty(PropertyType type)
    {
        this._propertyType = type;
        // Only Table and List get an empty container; a None property therefore reads as 0, false,
        // an empty string or null, and a String made here has a null string.
        if (type == PropertyType.kPropertyTable)
        {
            _customProperty = new Dictionary<string, GenericProperty>();
        }
        else if (type == PropertyType.kPropertyList)
        {
            _customProperty = new List<GenericProperty>();
        }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="value"></param>
    public GenericProperty(System.Object value)
    {

        // Order matters: a dictionary is also IEnumerable and a string is an IEnumerable of chars,
        // so both are tested before the general IEnumerable branch; otherwise "abc" would become a
        // three-item list of Custom char entries.
        if (value is IDictionary)
        {
            this._propertyType = PropertyType.kPropertyTable;
            Dictionary<string, GenericProperty> table = new Dictionary<string, GenericProperty>();
            IDictionaryEnumerator iter = (value as IDictionary).GetEnumerator();
            while (iter.MoveNext())
            {
                // Keys become strings through ToString, so an int key 5 becomes "5"; two keys with
                // the same text, such as 1 and "1" in a Hashtable, make Dictionary.Add throw
                // ArgumentException.
                table.Add(iter.Key.ToString(), new GenericProperty(iter.Value));
            }
            _customProperty = table;
        }
        else if (value is string)
        {
            this._propertyType = PropertyType.kPropertyString;
            _customProperty = (string)value;
        }
        else if (value is System.Collections.IEnumerable)
        {
            this._propertyType = PropertyType.kPropertyList;
            List<GenericProperty> list = new List<GenericProperty>();
            IEnumerator iter = ((System.Collections.IEnumerable)value).GetEnumerator();
            while (iter.MoveNext())
            {
                list.Add(new GenericProperty(iter.Current));
            }
            _customProperty = list;
        }
        else if (value is UnityEngine.Object)
        {
            // Unity objects are kept by reference under the Object tag; ToJSON emits nothing for
            // them, while ToSpObj passes the object along.
            this._propertyType = PropertyType.kPropertyObject;
            _customProperty = (UnityEngine.Object)value;
        }
        else if (value is int)
        {
            this._propertyType = PropertyType.kPropertyInt;
            this._uion = new DataUion();
            this._uion._intProperty = (int)value;
        }
        else if (value is long)
        {
            this._propertyType = PropertyType.kPropertyLong;
            this._uion = new DataUion();
            this._uion._longProperty = (long)value;
        }
        else if(value is bool)
        {
            this._propertyType = PropertyType.kPropertyBool;
            this._uion = new DataUion();
            this._uion._boolProperty = (bool)value;
        }
        else if (value is float)
        {
            this._propertyType = PropertyType.kPropertyFloat;
            this._uion = new DataUion();
            this._uion._floatProperty = (float)value;
        }
        else if (value is double)
        {
            this._propertyType = PropertyType.kPropertyDouble;
            this._uion = new DataUion();
            // Like the JSON path, a double is narrowed into the float field.
            this._uion._floatProperty = (float)(double)value;
        }
        else
        {
            // Everything else, including null and types such as short, char or decimal, is stored
            // unchanged under Custom; a boxed short is not treated as Int because the is checks
            // match exact types.
            this._propertyType = PropertyType.kPropertyCustom;   
            _customProperty = value;

        }
    }

    /*----------Map操作--------*/
    public GenericProperty this[string key]
    {
        get {
            if (_propertyType != PropertyType.kPropertyTable || _customProperty == null)
            {
                // A fresh None object is returned on each miss, so p["a"]["b"].AsInt() gives 0 on
                // absent keys instead of throwing, and writing into the returned property never
                // changes p.
                return new GenericProperty(PropertyType.kPropertyNone);
            }

            Dictionary<string, GenericProperty> d = (Dictionary<string, GenericProperty>)_customProperty;
            if (!d.ContainsKey(key))
            {
                return new GenericProperty(PropertyType.kPropertyNone);
            }

            return d[key];
        }
        set {
            // Writes to a non-table are silently dropped; on a table the key is added or replaced,
            // so setting the same key twice keeps the last value, and a null value is stored as
            // given.
            if (_propertyType != PropertyType.kPropertyTable || _customProperty == null)
            {
                return;
            }

            Dictionary<string, GenericProperty> d = (Dictionary<string, GenericProperty>)_customProperty;
            if (d.ContainsKey(key))
            {
                d[key] = value;
            }
            else
            {
                d.Add(key, value);
            }
        }
    }

    /// <summary>
    /// 获取数据
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public GenericProperty this[int index]
    {
        get {
            if (_propertyType != PropertyType.kPropertyList || _customProperty == null)
            {
                return new GenericProperty(PropertyType.kPropertyNone);
            }

            List<GenericProperty> d = (List<GenericProperty>)_customProperty;
            // Unlike the string indexer there is no range check: an index below 0 or at or past
            // Count throws ArgumentOutOfRangeException from List.
            return d[index];
        }
        set
        {
            if (_propertyType != PropertyType.kPropertyList || _customProperty == null)
            {
                return;
            }

            List<GenericProperty> d = (List<GenericProperty>)_customProperty;
            // The setter can only replace an existing slot and throws for an out-of-range index;
            // use Add to append.
            d[index] = value;
        }
    }

    public GenericProperty GetValue(string key)
    {
        return this[key];
    }

    public List<string> GetTableKey()
    {
        List<string> keys = new List<string>();
        // The keys are copied into a new list in the dictionary's enumeration order, so editing
        // the result never changes the table; a non-table gives an empty list.
        if (IsTable())
        {
            Dictionary<string, GenericProperty> d = (Dictionary<string, GenericProperty>)_customProperty;
            foreach (string key in d.Keys)
            {
                keys.Add(key);
            }
        }
        return keys;
    }

    public bool ContainKey(string key)
    {
        if (_propertyType != PropertyType.kPropertyTable || _customProperty == null)
        {
            return false;
        }
        Dictionary<string, GenericProperty> d = (Dictionary<string, GenericProperty>)_customProperty;
        return d.ContainsKey(key);
    }

    public Dictionary<string, GenericProperty> AsTable()
    {
        if (_propertyType != PropertyType.kPropertyTable || _customProperty == null)
        {
            return new Dictionary<string, GenericProperty>();
        }

        // A table hands back its live dictionary, so changes made through it change this property;
        // a non-table gets a new empty dictionary that is not attached, so anything added to it is
        // lost.
        Dictionary<string, GenericProperty> d = (Dictionary<string, GenericProperty>)_customProperty;
        return d;
    }

    public bool IsTable()
    {
        return _propertyType == PropertyType.kPropertyTable;
    }
    /*----------List操作-------*/

    /// <summary>
    /// 获取LIST数据
    /// </summary>
    /// <returns></returns>
    public List<GenericProperty> AsList()
    {
        if (_propertyType != PropertyType.kPropertyList || _customProperty == null)
        {
            return new List<GenericProperty>();
        }

        // As with AsTable, the live list is returned for a list, and a detached empty list
        // otherwise.
        List<GenericProperty> d = (List<GenericProperty>)_customProperty;
        return d;
    }

    public bool IsList()
    {
        return _propertyType == PropertyType.kPropertyList;
    }

    public List<GenericProperty> AsArray()
    {
        return AsList();
    }

    public bool IsArray()
    {
        return _propertyType == PropertyType.kPropertyList;
    }

    /*-----整型-------*/

    public int AsInt()
    {
        // Float and Double are truncated toward zero by the cast, so 2.9 gives 2 and -2.9 gives
        // -2; any other tag reads the int field directly, giving 0 for None.
        if(IsDouble())
        {
            return (int)AsDouble();
        }
        else if(IsFloat())
        {
            return (int)AsFloat();
        }
        return _uion._intProperty;
    }

    public bool IsInt()
    {
        return _propertyType == PropertyType.kPropertyInt;
    }

    public static implicit operator int(GenericProperty m)
    {
        // These implicit conversions let a property be assigned straight to a primitive, as in int
        // hp = p["hp"]; a missing key yields 0 through the None path, while a null reference
        // throws NullReferenceException.
        return m.AsInt();
    }

    /*-----长整型-------*/
    public long AsLong()
    {
        // Long is read and Int is widened; Float and Double give 0 here.
        if (_propertyType == PropertyType.kPropertyLong)
        {
            return _uion._longProperty;
        }
        else if (IsInt())
        {
            return AsInt();
        }
        return 0;
    }

    public bool IsLong()
    {
        return _propertyType == PropertyType.kPropertyLong;
    }

    public static implicit operator long(GenericProperty m)
    {
        return m.AsLong();
    }

    /*------布尔类型-------*/

    /// <summary>
    /// 获取布尔类型数据
    /// </summary>
    /// <returns></returns>
    public bool AsBool()
    {
        // No truthiness is applied: only a Bool tag is read, so an Int 1 or a String "true"
        // returns false.
        if (_propertyType == PropertyType.kPropertyBool)
        {
            return _uion._boolProperty;
        }
        return false;
    }

    public bool AsBoolean()
    {
        return AsBool();
    }

    public bool IsBoolean()
    {
        return _propertyType == PropertyType.kPropertyBool;
    }


    public static implicit operator bool(GenericProperty m)
    {
        return m.AsBool();
    }

    /*------字符串类型数据------*/
    /// <summary>
    /// 字符串类型数据
    /// </summary>
    /// <returns></returns>
    public string AsString()
    {
        // Numbers go through ToString with the current culture, so Float 1.5 can read "1,5" in
        // some locales; Bool, table, list, object, Custom and None give an empty string.
        if (IsInt())
        {
            return AsInt().ToString();
        }
        else if (IsLong())
        {
            return AsLong().ToString();
        }
        else if (IsFloat())
        {
            return AsFloat().ToString();
        }
        else if (IsDouble())
        {
            // Double values come from the stored float, so one parsed from 0.1 prints extra
            // digits, about 0.10000000149, rather than 0.1.
            return AsDouble().ToString();
        }
        else if (IsString())
        {
            // This is null for a String made by the type-only constructor, since no string was
            // ever stored.
            return (string)_customProperty;
        }
        return string.Empty;
    }



    public bool IsString()
    {
        return _propertyType == PropertyType.kPropertyString;
    }

    public static implicit operator string(GenericProperty m)
    {
        return m.AsString();
    }

    public UnityEngine.Object AsObject()
    {
        // Any other tag gives null.
        if (_propertyType == PropertyType.kPropertyObject)
        {
            return (UnityEngine.Object)_customProperty;
        }
        return null;
    }

    public bool IsObject()
    {
        return _propertyType == PropertyType.kPropertyObject;
    }

    /*--------浮点类型-----*/
    public float AsFloat()
    {
        // Int and Long are converted; Float and Double return the stored float.
        if(IsInt())
        {
            // Large ints round to the nearest float, so 16777217 comes back as 16777216; longs
            // round the same way.
            return (float)AsInt();
        }
        else if(IsLong())
        {
            return (float)AsLong();
        }
        return _uion._floatProperty;
    }

    public bool IsFloat()
    {
        return _propertyType == PropertyType.kPropertyFloat;
    }

    public static implicit operator float(GenericProperty m)
    {
        return m.AsFloat();
    }

    /***---------double类型----------**/

    public double AsDouble()
    {
        if(IsInt())
        {
            return (double)AsInt();
        }else if(IsLong())
        {
            return (double)AsLong();
        }
        // Int and Long widen exactly, while Float and Double both widen the stored float, so a
        // Double keeps only float precision.
        return _uion._floatProperty;
    }

    public bool IsDouble()
    {
        return _propertyType == PropertyType.kPropertyDouble;
    }

    public static implicit operator double(GenericProperty m)
    {
        return m.AsDouble();
    }

    public System.Object AsCustomType()
    {
        // The raw reference is returned whatever the tag: the string, the live Dictionary or List,
        // the Unity object or the custom value; Int, Long, Bool, Float and Double give null
        // because their values sit in the union.
        return _customProperty;
    }

    /**----------插入移除方法-------------*/

    /// <summary>
    /// 插入数据
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void Add(string key, GenericProperty value)
    {
        // This goes through the string indexer setter, so it replaces an existing key and does
        // nothing on a non-table.
        this[key] = value;
    }

    public void Add(GenericProperty value)
    {
        if (_propertyType != PropertyType.kPropertyList || _customProperty == null)
        {
            return;
        }

        List<GenericProperty> d = (List<GenericProperty>)_customProperty;
        // Values are appended at the end; non-lists ignore the call.
        d.Add(value);
    }

    public void Remove(string key)
    {
        if (_propertyType != PropertyType.kPropertyTable || _customProperty == null)
        {
            return;
        }

        Dictionary<string, GenericProperty> d = (Dictionary<string, GenericProperty>)_customProperty;
        // A missing key is ignored, since Dictionary.Remove just returns false.
        d.Remove(key);
    }

    public void Remove(GenericProperty value)
    {
        if (_propertyType != PropertyType.kPropertyList || _customProperty == null)
        {
            return;
        }

        List<GenericProperty> d = (List<GenericProperty>)_customProperty;
        // Equals is not overridden in this class, so List.Remove matches by reference and removes
        // the first entry that is this very instance; a copy with the same value does not match.
        d.Remove(value);
    }
    public void RemoveAt(int index)
    {
        if (_propertyType != PropertyType.kPropertyList || _customProperty == null)
        {
            return;
        }

        List<GenericProperty> d = (List<GenericProperty>)_customProperty;
        // An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
        d.RemoveAt(index);
    }

    /// <summary>
    /// 转化为JSON字符串
    /// </summary>
    /// <returns></returns>
    public LitJson.JsonData ToJSON()
    {
        // jd stays null for Custom, Object, None and any unlisted tag, and the check at the end
        // turns that into an untyped JsonData, so those values carry no data into JSON.
        LitJson.JsonData jd = null;

        switch (_propertyType)
        {
            case PropertyType.kPropertyBool:
                jd = new LitJson.JsonData(AsBool());
                break;
            case PropertyType.kPropertyCustom:
                break;
            case PropertyType.kPropertyDouble:
                jd = new LitJson.JsonData(AsDouble());
                break;
            case PropertyType.kPropertyFloat:
                // The float is widened to double for JsonData, so 0.1f becomes about
                // 0.10000000149.
                jd = new LitJson.JsonData((double)AsFloat());
                break;
            case PropertyType.kPropertyInt:
                jd = new LitJson.JsonData(AsInt());
                break;
            case PropertyType.kPropertyList:
                {
                    jd = new LitJson.JsonData();
                    // Setting the type first makes an empty list come out as an array rather than
                    // an untyped node; children are converted recursively and keep their order.
                    jd.SetJsonType(LitJson.JsonType.Array);
                    List<GenericProperty> lp = this.AsList();
                    if (lp != null)
                    {
                        for (int i = 0, ListCnt = lp.Count; i < ListCnt; i++)
                        {
                            jd.Add(lp[i].ToJSON());
                        }
                    }
                }
                break;
            case PropertyType.kPropertyLong:
                jd = new LitJson.JsonData(AsLong());
                break;
            case PropertyType.kPropertyObject:
                break;
            case PropertyType.kPropertyString:
                jd = new LitJson.JsonData(AsString());
                break;
            case PropertyType.kPropertyTable:
                {
                    jd = new LitJson.JsonData();
                    // As with lists, an empty table still comes out as a JSON object; each value
                    // is converted recursively under its key.
                    jd.SetJsonType(LitJson.JsonType.Object);
                    Dictionary<string, GenericProperty> dict = AsTable();
                    foreach(KeyValuePair<string, GenericProperty> kv in dict)
                    {
                        jd[kv.Key] = kv.Value.ToJSON();
                    }
                }
                  break;
            default:
                break;
        }
        if(jd == null)
        {
            jd = new LitJson.JsonData();
        }
        return jd;
    }

    public SpObject ToSpObj()
    {
        SpObject obj = null;

        switch (_propertyType)
        {
            case PropertyType.kPropertyCustom:
                // Unlike ToJSON, a Custom value is handed to SpObject as the raw object instead of
                // being dropped.
                obj = new SpObject(this.AsCustomType());
                break;
            case PropertyType.kPropertyBool:
                // The (object) casts pass each value boxed, so SpObject receives its runtime type,
                // for example int versus long, through the object-taking constructor.
                obj = new SpObject((object)AsBool());
                break;
            case PropertyType.kPropertyDouble:
                // AsDouble widens the stored float, so the SpObject gets a double with only float
                // precision.
                obj = new SpObject((object)AsDouble());
                break;
            case PropertyType.kPropertyFloat:
                obj = new SpObject((object)AsFloat());
                break;
            case PropertyType.kPropertyInt:
                obj = new SpObject((object)AsInt());
                break;
            case PropertyType.kPropertyLong:
                obj = new SpObject((object)AsLong());
                break;
            case PropertyType.kPropertyObject:
                obj = new SpObject((object)AsObject());
                break;
            case PropertyType.kPropertyString:
                obj = new SpObject((object)AsString());
                break;
            case PropertyType.kPropertyTable:
                {
                    obj = new SpObject(SpObject.ArgType.Table);
                    Dictionary<string, GenericProperty> map = AsTable();
                    foreach (KeyValuePair<string, GenericProperty> iter in map)
                    {
                        // Table entries and list items below are converted recursively, keeping
                        // keys and list order.
                        obj.Insert(iter.Key, iter.Value.ToSpObj());
                    }
                }
                break;
            case PropertyType.kPropertyList:
                {
                    obj = new SpObject(SpObject.ArgType.Array);
                    List<GenericProperty> list = AsList();
                    if (list != null)
                    {
                        for (int i = 0, Listcnt = list.Count; i < Listcnt; i++)
                        {
                            obj.Append(list[i].ToSpObj());
                        }
                    }
                }
                break;
            default:
                // None ends up here as a new SpObject built with no arguments.
                obj = new SpObject();
                break;
        }
        return obj;
    }
}
