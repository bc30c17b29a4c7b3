/*
 * Sproto message for a bundle of rewards: a string reward_tag, four integer amounts (dust, stone,
 * copper, gold) and a list of card_package_num_info. Any subset of these may be present. Setters
 * record which ones, encode writes only those in tag order 0 to 5, and decode restores them from a
 * buffer by tag while skipping tags it does not handle.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
    public partial class c2s
    {
    	public partial class reward_info : SprotoTypeBase
    	{
    		/// <summary>
    		/// Six tags, 0 through 5, in the same order as the fields below.
    		/// </summary>
    		private static int max_field_count = 6;	
    		
    	    private string _reward_tag;
    	    private long _dust;
    	    private long _stone;
    	    private long _copper;
    	    private long _gold;
    	    private List<card_package_num_info> _card_package;
    	    public reward_info() : base(max_field_count) {}
    	    public reward_info(byte[] buffer) : base(max_field_count, buffer)
    	    {
    		    decode();
    	    }
    	    public string reward_tag
    	    {
    		    get{ return _reward_tag;}
    		    set{
    			    has_field.set_field(0, true);
    			    _reward_tag = value;
    		    }
    	    }
    	    public bool HasReward_tag
    	    {
    		    get { return has_field.has_field(0);}
    	    }
    	    /// <summary>
    	    /// An amount set to 0 on purpose is still sent. An amount never set is left out and
    	    /// reads back as 0, with its Has flag false.
    	    /// </summary>
    	    public long dust
    	    {
    		    get{ return _dust;}
    		    set{
    			    has_field.set_field(1, true);
    			    _dust = value;
    		    }
    	    }
    	    public bool HasDust
    	    {
    		    get { return has_field.has_field(1);}
    	    }
    	    public long stone
    	    {
    		    get{ return _stone;}
    		    set{
    			    has_field.set_field(2, true);
    			    _stone = value;
    		    }
    	    }
    	    public bool HasStone
    	    {
    		    get { return has_field.has_field(2);}
    	    }
    	    public long copper
    	    {
    		    get{ return _copper;}
    		    set{
    			    has_field.set_field(3, true);
    			    _copper = value;
    		    }
    	    }
    	    public bool HasCopper
    	    {
    		    get { return has_field.has_field(3);}
    	    }
    	    public long gold
    	    {
    		    get{ return _gold;}
    		    set{
    			    has_field.set_field(4, true);
    			    _gold = value;
    		    }
    	    }
    	    public bool HasGold
    	    {
    		    get { return has_field.has_field(4);}
    	    }
    	    /// <summary>
    	    /// Holds the caller's list object, so later changes to that list appear in the next
    	    /// encode.
    	    /// </summary>
    	    public List<card_package_num_info> card_package
    	    {
    		    get{ return _card_package;}
    		    set{
    			    has_field.set_field(5, true);
    			    _card_package = value;
    		    }
    	    }
    	    public bool HasCard_package
    	    {
    		    get { return has_field.has_field(5);}
    	    }
    	
    	    /// <summary>
    	    /// Example: a buffer holding only tags 4 and 5 sets gold and card_package. reward_tag
    	    /// stays null, dust, stone and copper stay 0, and their Has flags stay false.
    	    /// </summary>
    	    protected override void decode()
    	    {
    		    int tag = -1;
    		    while (-1 != (tag = deserialize.read_tag()))
    		    {
    			    switch (tag)
    			    {
    				    case 0 :
    					    this.reward_tag = deserialize.read_string();
    					    break;
    				    case 1 :
    					    this.dust = deserialize.read_integer();
    					    break;
    				    case 2 :
    					    this.stone = deserialize.read_integer();
    					    break;
    				    case 3 :
    					    this.copper = deserialize.read_integer();
    					    break;
    				    case 4 :
    					    this.gold = deserialize.read_integer();
    					    break;
    				    case 5 :
							this.card_package = deserialize.read_obj_list<card_package_num_info>();
							break;
    				    default:
    					    deserialize.read_unknow_data();
    					    break;
    			    }
    		    }
    	    }
    	
    	    /// <summary>
    	    /// These tag numbers must match those in decode and in the setters' set_field calls.
    	    /// Shifting one would send a value under another field's tag.
    	    /// </summary>
    	    public override int encode(SprotoStream stream)
    	    {
    		    serialize.open(stream);
    		    if (has_field.has_field(0)) 
    		    {
    			    serialize.write_string(reward_tag, 0);	
    		    }
    		    if (has_field.has_field(1)) 
    		    {
    			    serialize.write_integer(dust, 1);	
    		    }
    		    if (has_field.has_field(2)) 
    		    {
    			    serialize.write_integer(stone, 2);	
    		    }
    		    if (has_field.has_field(3)) 
    		    {
    			    serialize.write_integer(copper, 3);	
    		    }
    		    if (has_field.has_field(4)) 
    		    {
    			    serialize.write_integer(gold, 4);	
    		    }
    		    if (has_field.has_field(5)) 
    		    {
    			    serialize.write_obj(card_package, 5);	
    		    }
    		    return serialize.close();
    	    }
    	}
    }
}
