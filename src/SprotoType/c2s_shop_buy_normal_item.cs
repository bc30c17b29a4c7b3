/*
 * Request and response for buying a regular shop item. The request carries shop_item_id,
 * money_type and num as integer tags 0 to 2, and the response returns a single integer result.
 * Setters mark presence, encode writes only the present fields in tag order, and decode restores
 * them from a buffer, skipping tags that have no case.
 */
using Sproto;

namespace SprotoType
{
    public partial class c2s
    {
	    public partial class shop_buy_normal_item {////Proto
		    public class request : SprotoTypeBase
		    {
    			/// <summary>
    			/// Three tags, 0 to 2.
    			/// </summary>
    			private static int max_field_count = 3;	
				
			    private long _shop_item_id;
			    private long _money_type;
			    private long _num;
			    public request() : base(max_field_count) {}
			    public request(byte[] buffer) : base(max_field_count, buffer)
			    {
				    decode();
			    }
			    public long shop_item_id
			    {
				    get{ return _shop_item_id;}
				    set{
					    has_field.set_field(0, true);
					    _shop_item_id = value;
				    }
			    }
			    public bool HasShop_item_id
			    {
				    get { return has_field.has_field(0);}
			    }
			    /// <summary>
			    /// money_type is an integer that this code passes through without interpreting.
			    /// </summary>
			    public long money_type
			    {
				    get{ return _money_type;}
				    set{
					    has_field.set_field(1, true);
					    _money_type = value;
				    }
			    }
			    public bool HasMoney_type
			    {
				    get { return has_field.has_field(1);}
			    }
			    public long num
			    {
				    get{ return _num;}
				    set{
					    has_field.set_field(2, true);
					    _num = value;
				    }
			    }
			    public bool HasNum
			    {
				    get { return has_field.has_field(2);}
			    }
			
			    /// <summary>
			    /// Tags are matched by number, so their order in the buffer does not matter. If a
			    /// tag repeats, the last value read is kept.
			    /// </summary>
			    protected override void decode()
			    {
				    int tag = -1;
				    while (-1 != (tag = deserialize.read_tag()))
				    {
					    switch (tag)
					    {
						    case 0 :
							    this.shop_item_id = deserialize.read_integer();
							    break;
						    case 1 :
							    this.money_type = deserialize.read_integer();
							    break;
						    case 2 :
							    this.num = deserialize.read_integer();
							    break;
						    default:
							    deserialize.read_unknow_data();
							    break;
					    }
				    }
			    }
			
			    /// <summary>
			    /// Example: with shop_item_id 10 and num 1 set and money_type unset, only tags 0
			    /// and 2 are written, and the receiver sees HasMoney_type false.
			    /// </summary>
			    public override int encode(SprotoStream stream)
			    {
    				serialize.open(stream);
				    if (has_field.has_field(0)) 
				    {
					    serialize.write_integer(shop_item_id, 0);	
				    }
				    if (has_field.has_field(1)) 
				    {
					    serialize.write_integer(money_type, 1);	
				    }
				    if (has_field.has_field(2)) 
				    {
					    serialize.write_integer(num, 2);	
				    }
    				return serialize.close();
			    }
		    }
		    /// <summary>
		    /// The result is an integer rather than a boolean. This code does not assign meanings
		    /// to its values.
		    /// </summary>
		    public class response : SprotoTypeBase
		    {
    			private static int max_field_count = 1;	
				
			    private long _result;
			    public response() : base(max_field_count) {}
			    public response(byte[] buffer) : base(max_field_count, buffer)
			    {
				    decode();
			    }
			    public long result
			    {
				    get{ return _result;}
				    set{
					    has_field.set_field(0, true);
					    _result = value;
				    }
			    }
			    public bool HasResult
			    {
				    get { return has_field.has_field(0);}
			    }
			
			    /// <summary>
			    /// Only tag 0 is understood here; any other tag is consumed by read_unknow_data.
			    /// </summary>
			    protected override void decode()
			    {
				    int tag = -1;
				    while (-1 != (tag = deserialize.read_tag()))
				    {
					    switch (tag)
					    {
						    case 0 :
							    this.result = deserialize.read_integer();
							    break;
						    default:
							    deserialize.read_unknow_data();
							    break;
					    }
				    }
			    }
			
			    public override int encode(SprotoStream stream)
			    {
    				serialize.open(stream);
				    if (has_field.has_field(0)) 
				    {
					    serialize.write_integer(result, 0);	
				    }
    				return serialize.close();
			    }
		    }
	    }
    }
}
