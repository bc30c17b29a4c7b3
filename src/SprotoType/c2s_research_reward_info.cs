/*
 * Sproto message for one reward entry: an integer rarity in tag 0 and a list of item_info objects
 * in tag 1. Setters mark which fields are present, decode fills the fields from a buffer by tag,
 * and encode writes the present fields back out in tag order.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
    public partial class c2s
    {
    	public partial class research_reward_info : SprotoTypeBase
    	{
    		/// <summary>
    		/// Two tags: 0 for rarity and 1 for reward_item.
    		/// </summary>
    		private static int max_field_count = 2;	
    		
    	    private long _rarity;
    	    private List<item_info> _reward_item;
    	    public research_reward_info() : base(max_field_count) {}
    	    public research_reward_info(byte[] buffer) : base(max_field_count, buffer)
    	    {
    		    decode();
    	    }
    	    public long rarity
    	    {
    		    get{ return _rarity;}
    		    set{
    			    has_field.set_field(0, true);
    			    _rarity = value;
    		    }
    	    }
    	    public bool HasRarity
    	    {
    		    get { return has_field.has_field(0);}
    	    }
    	    /// <summary>
    	    /// The setter keeps the caller's list object, so later changes to it appear in the next
    	    /// encode. A null list still counts as present.
    	    /// </summary>
    	    public List<item_info> reward_item
    	    {
    		    get{ return _reward_item;}
    		    set{
    			    has_field.set_field(1, true);
    			    _reward_item = value;
    		    }
    	    }
    	    public bool HasReward_item
    	    {
    		    get { return has_field.has_field(1);}
    	    }
    	
    	    /// <summary>
    	    /// Tag 1 is decoded as a list of item_info through read_obj_list. Other unknown tags
    	    /// are skipped by read_unknow_data.
    	    /// </summary>
    	    protected override void decode()
    	    {
    		    int tag = -1;
    		    while (-1 != (tag = deserialize.read_tag()))
    		    {
    			    switch (tag)
    			    {
    				    case 0 :
    					    this.rarity = deserialize.read_integer();
    					    break;
                        case 1:
							this.reward_item = deserialize.read_obj_list<item_info>();
							break;
    				    default:
    					    deserialize.read_unknow_data();
    					    break;
    			    }
    		    }
    	    }
    	
    	    /// <summary>
    	    /// reward_item is written as an object field with write_obj, the counterpart of the
    	    /// read_obj_list call in decode.
    	    /// </summary>
    	    public override int encode(SprotoStream stream)
    	    {
    		    serialize.open(stream);
    		    if (has_field.has_field(0)) 
    		    {
    			    serialize.write_integer(rarity, 0);	
    		    }
    		    if (has_field.has_field(1)) 
    		    {
    			    serialize.write_obj(reward_item, 1);	
    		    }
    		    return serialize.close();
    	    }
    	}
    }
}
