/*
 * Sproto message for one research slot, with four integer fields: solt_index, poke_ball_tag,
 * poke_ball_rank and research_finish_time, at tags 0 to 3. Each setter marks its index in
 * has_field, and encode writes the marked fields in tag order. decode assigns fields back through
 * the setters, so the Has properties reflect exactly which tags arrived.
 */
using Sproto;

namespace SprotoType
{
    public partial class c2s
    {
    	public partial class research_solt_info : SprotoTypeBase
    	{
    		/// <summary>
    		/// Four tags, 0 through 3, one for each field below.
    		/// </summary>
    		private static int max_field_count = 4;	
    		
    	    private long _solt_index;
    	    private long _poke_ball_tag;
    	    private long _poke_ball_rank;
    	    private long _research_finish_time;
    	    public research_solt_info() : base(max_field_count) {}
    	    public research_solt_info(byte[] buffer) : base(max_field_count, buffer)
    	    {
    		    decode();
    	    }
    	    public long solt_index
    	    {
    		    get{ return _solt_index;}
    		    set{
    			    has_field.set_field(0, true);
    			    _solt_index = value;
    		    }
    	    }
    	    public bool HasSolt_index
    	    {
    		    get { return has_field.has_field(0);}
    	    }
    	    /// <summary>
    	    /// Setting poke_ball_tag marks index 1 even for 0, so a zero set on purpose is still
    	    /// sent.
    	    /// </summary>
    	    public long poke_ball_tag
    	    {
    		    get{ return _poke_ball_tag;}
    		    set{
    			    has_field.set_field(1, true);
    			    _poke_ball_tag = value;
    		    }
    	    }
    	    public bool HasPoke_ball_tag
    	    {
    		    get { return has_field.has_field(1);}
    	    }
    	    public long poke_ball_rank
    	    {
    		    get{ return _poke_ball_rank;}
    		    set{
    			    has_field.set_field(2, true);
    			    _poke_ball_rank = value;
    		    }
    	    }
    	    public bool HasPoke_ball_rank
    	    {
    		    get { return has_field.has_field(2);}
    	    }
    	    /// <summary>
    	    /// Stored as a plain long; this code does not read it as any particular time unit.
    	    /// </summary>
    	    public long research_finish_time
    	    {
    		    get{ return _research_finish_time;}
    		    set{
    			    has_field.set_field(3, true);
    			    _research_finish_time = value;
    		    }
    	    }
    	    public bool HasResearch_finish_time
    	    {
    		    get { return has_field.has_field(3);}
    	    }
    	
    	    /// <summary>
    	    /// The fields are independent. A buffer with only tags 0 and 3 leaves HasPoke_ball_tag
    	    /// and HasPoke_ball_rank false and both values at 0.
    	    /// </summary>
    	    protected override void decode()
    	    {
    		    int tag = -1;
    		    while (-1 != (tag = deserialize.read_tag()))
    		    {
    			    switch (tag)
    			    {
    				    case 0 :
    					    this.solt_index = deserialize.read_integer();
    					    break;
    				    case 1 :
    					    this.poke_ball_tag = deserialize.read_integer();
    					    break;
    				    case 2 :
    					    this.poke_ball_rank = deserialize.read_integer();
    					    break;
    				    case 3 :
    					    this.research_finish_time = deserialize.read_integer();
    					    break;
    				    default:
    					    deserialize.read_unknow_data();
    					    break;
    			    }
    		    }
    	    }
    	
    	    /// <summary>
    	    /// Example: after setting only solt_index to 2 and research_finish_time, encode writes
    	    /// tag 0 and then tag 3, with nothing for tags 1 and 2.
    	    /// </summary>
    	    public override int encode(SprotoStream stream)
    	    {
    		    serialize.open(stream);
    		    if (has_field.has_field(0)) 
    		    {
    			    serialize.write_integer(solt_index, 0);	
    		    }
    		    if (has_field.has_field(1)) 
    		    {
    			    serialize.write_integer(poke_ball_tag, 1);	
    		    }
    		    if (has_field.has_field(2)) 
    		    {
    			    serialize.write_integer(poke_ball_rank, 2);	
    		    }
    		    if (has_field.has_field(3)) 
    		    {
    			    serialize.write_integer(research_finish_time, 3);	
    		    }
    		    return serialize.close();
    	    }
    	}
    }
}
