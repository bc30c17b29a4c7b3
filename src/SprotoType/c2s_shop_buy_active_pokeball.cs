/*
 * Request and response for buying an active pokeball. The request sends a count and a pokeball
 * tag, and the response returns a success flag and a list of research_reward_info entries. Both
 * classes track which fields were set in has_field, encode only those, and decode a buffer by
 * sending each tag to its setter.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
    public partial class c2s
    {
	    public partial class shop_buy_active_pokeball {////Proto
		    /// <summary>
		    /// buy_num is tag 0 and pokeball_tag is tag 1.
		    /// </summary>
		    public class request : SprotoTypeBase
		    {
    			private static int max_field_count = 2;	
				
			    private long _buy_num;
			    private long _pokeball_tag;
			    public request() : base(max_field_count) {}
			    public request(byte[] buffer) : base(max_field_count, buffer)
			    {
				    decode();
			    }
			    /// <summary>
			    /// Setting buy_num marks tag 0, so the count is sent even when it is 0.
			    /// </summary>
			    public long buy_num
			    {
				    get{ return _buy_num;}
				    set{
					    has_field.set_field(0, true);
					    _buy_num = value;
				    }
			    }
			    public bool HasBuy_num
			    {
				    get { return has_field.has_field(0);}
			    }
			    public long pokeball_tag
			    {
				    get{ return _pokeball_tag;}
				    set{
					    has_field.set_field(1, true);
					    _pokeball_tag = value;
				    }
			    }
			    public bool HasPokeball_tag
			    {
				    get { return has_field.has_field(1);}
			    }
			
			    /// <summary>
			    /// Tag order in the buffer does not matter, because each tag is matched by number.
			    /// Tags with no case are skipped.
			    /// </summary>
			    protected override void decode()
			    {
				    int tag = -1;
				    while (-1 != (tag = deserialize.read_tag()))
				    {
					    switch (tag)
					    {
						    case 0 :
							    this.buy_num = deserialize.read_integer();
							    break;
						    case 1 :
							    this.pokeball_tag = deserialize.read_integer();
							    break;
						    default:
							    deserialize.read_unknow_data();
							    break;
					    }
				    }
			    }
			
			    /// <summary>
			    /// Example: buy_num 3 with pokeball_tag unset writes only tag 0, with the value 3.
			    /// </summary>
			    public override int encode(SprotoStream stream)
			    {
    				serialize.open(stream);
				    if (has_field.has_field(0)) 
				    {
					    serialize.write_integer(buy_num, 0);	
				    }
				    if (has_field.has_field(1)) 
				    {
					    serialize.write_integer(pokeball_tag, 1);	
				    }
    				return serialize.close();
			    }
		    }
		    /// <summary>
		    /// result is in tag 0 and the reward list in tag 1. A reply can carry the flag without
		    /// the list, so check HasReward before using reward, which stays null otherwise.
		    /// </summary>
		    public class response : SprotoTypeBase
		    {
    			private static int max_field_count = 2;	
				
			    private bool _result;
			    private List<research_reward_info> _reward;
			    public response() : base(max_field_count) {}
			    public response(byte[] buffer) : base(max_field_count, buffer)
			    {
				    decode();
			    }
			    public bool result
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
			    public List<research_reward_info> reward
			    {
				    get{ return _reward;}
				    set{
					    has_field.set_field(1, true);
					    _reward = value;
				    }
			    }
			    public bool HasReward
			    {
				    get { return has_field.has_field(1);}
			    }

			    /// <summary>
			    /// Tag 1 is read as a list of research_reward_info in one read_obj_list call.
			    /// </summary>
			    protected override void decode()
			    {
				    int tag = -1;
				    while (-1 != (tag = deserialize.read_tag()))
				    {
					    switch (tag)
					    {
						    case 0 :
							    this.result = deserialize.read_boolean();
							    break;
						    case 1 :
							    this.reward = deserialize.read_obj_list<research_reward_info>();
							    break;
						    default:
							    deserialize.read_unknow_data();
							    break;
					    }
				    }
			    }
			
			    /// <summary>
			    /// reward is written with write_obj, which decode matches with read_obj_list.
			    /// </summary>
			    public override int encode(SprotoStream stream)
			    {
    				serialize.open(stream);
				    if (has_field.has_field(0)) 
				    {
					    serialize.write_boolean(result, 0);	
				    }
				    if (has_field.has_field(1)) 
				    {
					    serialize.write_obj(reward, 1);	
				    }
    				return serialize.close();
			    }
		    }
	    }
    }
}
