/*
 * Request and response for buying a rotating pokemon ball. The request sends pokeball_rank as tag
 * 0 and works like the other single-field requests. The response holds a boolean result and a list
 * of research_reward_info, and its setters mark tags 0 and 1 in has_field.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
    public partial class c2s
    {
	    public partial class shop_buy_rotate_pokemon_ball {////Proto
			
		    public shop_buy_rotate_pokemon_ball (){}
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
			
			    /// <summary>
			    /// Reads tag 0 into pokeball_rank through the setter, so HasPokeball_rank becomes
			    /// true, and skips any other tag.
			    /// </summary>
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
			
			    /// <summary>
			    /// Writes pokeball_rank only if it was set, so an empty request encodes with no
			    /// fields.
			    /// </summary>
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
		    public partial class response : SprotoTypeBase
		    {
			    private bool _result;
			    private List<research_reward_info> _reward;
			    public response() : base(max_field_count) {}
			    /// <summary>
			    /// Building from bytes calls decode straight away, so result and reward are filled
			    /// in before the constructor returns.
			    /// </summary>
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
			    /// <summary>
			    /// Tag 1 holds the reward list. The setter keeps the caller's list object and marks
			    /// the tag present even for null.
			    /// </summary>
			    public List<research_reward_info> reward
			    {
				    get{ return _reward;}
				    set{
					    has_field.set_field(1, true);
					    _reward = value;
				    }
			    }
		    }
	    }
    }
}
