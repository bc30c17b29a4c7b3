/*
 * Request and response for buying a pokeball by rank. The request sends pokeball_rank in tag 0,
 * and the response returns a boolean result along with a list of research_reward_info rewards. The
 * flow is the same as the other messages: setters mark presence, encode writes the marked tags in
 * order, and the byte-array constructor runs decode immediately.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
    public partial class c2s
    {
	    public partial class shop_buy_pokeball {////Proto
			
		    public shop_buy_pokeball (){}
		    public class request : SprotoTypeBase
		    {
    			/// <summary>
    			/// One tag, 0, for pokeball_rank.
    			/// </summary>
    			private static int max_field_count = 1;	
				
			    private long _pokeball_rank;
			    public request() : base(max_field_count) {}
			    public request(byte[] buffer) : base(max_field_count, buffer)
			    {
				    decode();
			    }
			    /// <summary>
			    /// Setting the rank marks tag 0 even when it is 0. A rank that was never set is not
			    /// sent at all.
			    /// </summary>
			    public long pokeball_rank
			    {
				    get{ return _pokeball_rank;}
				    set{
					    has_field.set_field(0, true);
					    _pokeball_rank = value;
				    }
			    }
			    public bool HasPokeball_rank
			    {
				    get { return has_field.has_field(0);}
			    }
			
			    protected override void decode()
			    {
				    int tag = -1;
				    while (-1 != (tag = deserialize.read_tag()))
				    {
					    switch (tag)
					    {
						    case 0 :
							    this.pokeball_rank = deserialize.read_integer();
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
					    serialize.write_integer(pokeball_rank, 0);	
				    }
    				return serialize.close();
			    }
		    }
		    /// <summary>
		    /// Same layout as the active pokeball purchase response: boolean result in tag 0 and
		    /// reward list in tag 1.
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
			    /// If the buffer carries neither tag, both Has properties stay false, result stays
			    /// false and reward stays null.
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
			    /// Writes tag 0 before tag 1, skipping either one that was never set.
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
