/*
 * Request and response bodies for friend game invites, for cancelling, confirming and refusing a
 * join request, and for searching for a player, each serialized with Sproto. Every setter records
 * its field index in has_field. encode writes only the recorded fields, in rising tag order, and
 * returns what serialize.close reports. decode reads tags until read_tag returns -1 and sends each
 * one to the matching setter, so presence is recorded again on the receiving side. Building a
 * message from a byte array decodes it at once, while the parameterless constructor starts with no
 * fields present.
 */
using Sproto;

namespace SprotoType
{
    public partial class c2s
    {
	    public partial class relation_invate_friend_for_game {////Proto
		    public partial class request : SprotoTypeBase
		    {
    			/// <summary>
    			/// Two tags: 0 for target_id and 1 for card_set_id, matching what encode below
    			/// writes.
    			/// </summary>
    			private static int max_field_count = 2;	
			
			    /// <summary>
			    /// Writes target_id as tag 0 and card_set_id as tag 1, each only if it is marked
			    /// present, so an unset field is left out of the output rather than sent as zero.
			    /// </summary>
			    public override int encode(SprotoStream stream)
			    {
    				serialize.open(stream);
				    if (has_field.has_field (0)) 
				    {
					    serialize.write_integer (target_id, 0);	
				    }
				    if (has_field.has_field (1)) 
				    {
					    serialize.write_integer (card_set_id, 1);	
				    }
    				return serialize.close();
			    }
		    }
		    /// <summary>
		    /// Carries a single integer result in tag 0.
		    /// </summary>
		    public class response : SprotoTypeBase
		    {
    			private static int max_field_count = 1;	
				
			    private long _result;
			    public response() : base(max_field_count) {}
			    /// <summary>
			    /// Because decode runs inside the constructor, a response built from received bytes
			    /// already has result and HasResult filled in.
			    /// </summary>
			    public response(byte[] buffer) : base(max_field_count, buffer)
			    {
				    decode();
			    }
			    /// <summary>
			    /// The setter marks tag 0 present even when the value is 0, so an explicit zero is
			    /// still encoded. The getter also returns 0 when nothing was set, so check
			    /// HasResult to tell the two cases apart.
			    /// </summary>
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
			    /// Reads tags until read_tag returns -1. Tag 0 goes through the result setter, so
			    /// HasResult becomes true. Any other tag is passed to read_unknow_data, so the loop
			    /// moves past fields this class has no case for and keeps going.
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
			
			    /// <summary>
			    /// Tag 0 is written only when result was set, so a fresh response encodes with no
			    /// fields.
			    /// </summary>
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
		public partial class relation_invite_join_req_cancel { ////Proto
			
		    public relation_invite_join_req_cancel (){}
		    /// <summary>
		    /// The result in tag 0 is a boolean here, unlike the integer result of the invite and
		    /// confirm responses.
		    /// </summary>
		    public class response : SprotoTypeBase
		    {
				private static int max_field_count = 1;	
				
			    private bool _result;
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
			
			    protected override void decode()
			    {
				    int tag = -1;
				    while (-1 != (tag = deserialize.read_tag()))
				    {
					    switch (tag)
					    {
						    case 0 :
							    // Read with read_boolean to match write_boolean in encode, so both
							    // sides must agree that this tag is a boolean.
							    this.result = deserialize.read_boolean();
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
					    serialize.write_boolean(result, 0);	
				    }
    				return serialize.close();
			    }
		    }
	    }
		public partial class relation_invite_join_req_confirm { ////Proto
			
		    public relation_invite_join_req_confirm (){}
		    /// <summary>
		    /// Carries invite_id as tag 0 and card_set_id as tag 1.
		    /// </summary>
		    public class request : SprotoTypeBase
		    {
    			private static int max_field_count = 2;	
				
			    private long _invite_id;
			    private long _card_set_id;
	
			    public request() : base(max_field_count) {}
			    public request(byte[] buffer) : base(max_field_count, buffer)
			    {
				    decode();
			    }
			    public long invite_id
			    {
				    get{ return _invite_id;}
				    set{
					    has_field.set_field(0, true);
					    _invite_id = value;
				    }
			    }
			    public bool HasInvite_id
			    {
				    get { return has_field.has_field(0);}
			    }
				/// <summary>
				/// Uses index 1 in has_field, matching tag 1 in decode and encode. These three must
				/// stay in step, or a value would be read into one property while presence is
				/// reported on another.
				/// </summary>
				public long card_set_id
			    {
				    get{ return _card_set_id;}
				    set{
					    has_field.set_field(1, true);
					    _card_set_id = value;
				    }
			    }
			    public bool HasCard_set_id
			    {
				    get { return has_field.has_field(1);}
			    }
			
			    /// <summary>
			    /// Each tag is dispatched by number, so tags may arrive in any order. If a tag
			    /// appears twice, the later value overwrites the earlier one through the setter.
			    /// </summary>
			    protected override void decode()
			    {
				    int tag = -1;
				    while (-1 != (tag = deserialize.read_tag()))
				    {
					    switch (tag)
					    {
					    case 0 :
						    this.invite_id = deserialize.read_integer();
						    break;
					    case 1 :
						    this.card_set_id = deserialize.read_integer();
						    break;
						    default:
							    deserialize.read_unknow_data();
							    break;
					    }
				    }
			    }
			
			    /// <summary>
			    /// Example: with only invite_id set to 7, has_field(0) is true and has_field(1) is
			    /// false. Only tag 0 is written, so the receiver sees HasCard_set_id false and
			    /// card_set_id 0.
			    /// </summary>
			    public override int encode(SprotoStream stream)
			    {
    				serialize.open(stream);
				    if (has_field.has_field(0)) 
				    {
					    serialize.write_integer(invite_id, 0);	
				    }
				    if (has_field.has_field(1)) 
				    {
					    serialize.write_integer(card_set_id, 1);	
				    }
    				return serialize.close();
			    }
		    }
		    /// <summary>
		    /// Integer result in tag 0, the same layout as the invite response above.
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
	    public partial class relation_invite_join_req_refuse { ////Proto
			
		    public relation_invite_join_req_refuse (){}
		    /// <summary>
		    /// The refuse request takes only invite_id in tag 0 and has no card set field.
		    /// </summary>
		    public class request : SprotoTypeBase
		    {
    			private static int max_field_count = 1;	
				
			    private long _invite_id;
			    public request() : base(max_field_count) {}
			    public request(byte[] buffer) : base(max_field_count, buffer)
			    {
				    decode();
			    }
			    public long invite_id
			    {
				    get{ return _invite_id;}
				    set{
					    has_field.set_field(0, true);
					    _invite_id = value;
				    }
			    }
			    public bool HasInvite_id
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
							    this.invite_id = deserialize.read_integer();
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
					    serialize.write_integer(invite_id, 0);	
				    }
    				return serialize.close();
			    }
		    }
		    /// <summary>
		    /// Boolean result in tag 0, like the cancel response.
		    /// </summary>
		    public class response : SprotoTypeBase
		    {
    			private static int max_field_count = 1;	
				
			    private bool _result;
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
					    serialize.write_boolean(result, 0);	
				    }
    				return serialize.close();
			    }
		    }
	    }
	    public partial class relation_search_player { ////Proto
			
		    public relation_search_player (){}
		    /// <summary>
		    /// The search request carries one string, target_label, in tag 0.
		    /// </summary>
		    public class request : SprotoTypeBase
		    {
    			private static int max_field_count = 1;	
				
			    private string _target_label;
			    public request() : base(max_field_count) {}
			    public request(byte[] buffer) : base(max_field_count, buffer)
			    {
				    decode();
			    }
			    /// <summary>
			    /// Assigning null still marks tag 0 present, so encode will pass null to
			    /// write_string.
			    /// </summary>
			    public string target_label
			    {
				    get{ return _target_label;}
				    set{
					    has_field.set_field(0, true);
					    _target_label = value;
				    }
			    }
			    public bool HasTarget_label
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
							    this.target_label = deserialize.read_string();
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
					    serialize.write_string(target_label, 0);	
				    }
    				return serialize.close();
			    }
		    }
		    /// <summary>
		    /// Three fields: an integer result (tag 0), a string target_name (tag 1) and an integer
		    /// target_id (tag 2).
		    /// </summary>
		    public class response : SprotoTypeBase
		    {
    			/// <summary>
    			/// Three tags, 0 through 2.
    			/// </summary>
    			private static int max_field_count = 3;	
				
			    private long _result;
			    private string _target_name;
			    private long _target_id;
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
			    public string target_name
			    {
				    get{ return _target_name;}
				    set{
					    has_field.set_field(1, true);
					    _target_name = value;
				    }
			    }
			    public bool HasTarget_name
			    {
				    get { return has_field.has_field(1);}
			    }
			    public long target_id
			    {
				    get{ return _target_id;}
				    set{
					    has_field.set_field(2, true);
					    _target_id = value;
				    }
			    }
			    public bool HasTarget_id
			    {
				    get { return has_field.has_field(2);}
			    }
			
			    /// <summary>
			    /// Each tag sets only its own property. A buffer carrying just result leaves
			    /// HasTarget_name and HasTarget_id false, with target_name null and target_id 0.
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
						    case 1 :
							    this.target_name = deserialize.read_string();
							    break;
						    case 2 :
							    this.target_id = deserialize.read_integer();
							    break;
						    default:
							    deserialize.read_unknow_data();
							    break;
					    }
				    }
			    }
			
			    /// <summary>
			    /// Writes tags in the order 0, 1, 2 and skips any that were not set. For example, a
			    /// response with only result set produces a single integer field.
			    /// </summary>
			    public override int encode(SprotoStream stream)
			    {
    				serialize.open(stream);
				    if (has_field.has_field(0)) 
				    {
					    serialize.write_integer(result, 0);	
				    }
				    if (has_field.has_field(1)) 
				    {
					    serialize.write_string(target_name, 1);	
				    }
				    if (has_field.has_field(2)) 
				    {
					    serialize.write_integer(target_id, 2);	
				    }
    				return serialize.close();
			    }
		    }
    	}
    }
}
