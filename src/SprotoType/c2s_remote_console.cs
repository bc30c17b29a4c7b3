/*
 * Remote console messages. One response returns a success flag and a list of command names. A
 * request/response pair sends a command with an argument string and gets back a flag and a text
 * result. Each setter marks its field present in has_field, encode emits only the marked fields,
 * and decode hands tags read from the buffer to those setters while skipping tags it has no case
 * for.
 */
using System.Collections.Generic;
using Sproto;
using UnityEngine;

namespace SprotoType
{
    public partial class c2s
    {
	    public partial class remote_console_get_cmd_list { ////Proto
			
		    public remote_console_get_cmd_list (){}
		    public class response : SprotoTypeBase
		    {
    			/// <summary>
    			/// Tag 0 is the boolean result and tag 1 is the string list.
    			/// </summary>
    			private static int max_field_count = 2;	
				
			    private bool _result;
			    private List<string> _cmd_list;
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
			    /// <summary>
			    /// The setter stores the caller's List object itself, so changing that list after
			    /// assigning it changes what encode writes later. Assigning null still marks tag 1
			    /// present.
			    /// </summary>
			    public List<string> cmd_list
			    {
				    get{ return _cmd_list;}
				    set{
					    has_field.set_field(1, true);
					    _cmd_list = value;
				    }
			    }
			    public bool HasCmd_list
			    {
				    get { return has_field.has_field(1);}
			    }
			
			    /// <summary>
			    /// Tag 1 is read as a whole list in one read_string_list call, not as one entry per
			    /// tag.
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
							    this.cmd_list = deserialize.read_string_list();
							    break;
						    default:
							    deserialize.read_unknow_data();
							    break;
					    }
				    }
			    }
			
			    /// <summary>
			    /// cmd_list goes to write_string under tag 1, and decode reads the same tag back
			    /// with read_string_list.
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
					    serialize.write_string(cmd_list, 1);	
				    }
    				return serialize.close();
			    }
		    }
	    }
	    public partial class remote_console_process_cmd { ////Proto
			
		    public remote_console_process_cmd (){}
		    /// <summary>
		    /// Command request: cmd in tag 0 and args in tag 1, both strings.
		    /// </summary>
		    public class request : SprotoTypeBase
		    {
    			private static int max_field_count = 2;	
				
			    private string _cmd;
			    private string _args;
			    public request() : base(max_field_count) {}
			    public request(byte[] buffer) : base(max_field_count, buffer)
			    {
				    decode();
			    }
			    public string cmd
			    {
				    get{ return _cmd;}
				    set{
					    has_field.set_field(0, true);
					    _cmd = value;
				    }
			    }
			    public bool HasCmd
			    {
				    get { return has_field.has_field(0);}
			    }
			    /// <summary>
			    /// args is a single string with its own presence bit, so either cmd or args can be
			    /// sent without the other.
			    /// </summary>
			    public string args
			    {
				    get{ return _args;}
				    set{
					    has_field.set_field(1, true);
					    _args = value;
				    }
			    }
			    public bool HasArgs
			    {
				    get { return has_field.has_field(1);}
			    }
			
			    protected override void decode()
			    {
				    int tag = -1;
				    while (-1 != (tag = deserialize.read_tag()))
				    {
					    switch (tag)
					    {
						    case 0 :
							    this.cmd = deserialize.read_string();
							    break;
						    case 1 :
							    this.args = deserialize.read_string();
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
					    serialize.write_string(cmd, 0);	
				    }
				    if (has_field.has_field(1)) 
				    {
					    serialize.write_string(args, 1);	
				    }
    				return serialize.close();
			    }
		    }
		    /// <summary>
		    /// Reply to a command: a boolean result in tag 0 and string data in tag 1.
		    /// </summary>
		    public class response : SprotoTypeBase
		    {
    			private static int max_field_count = 2;	
				
			    private bool _result;
			    private string _data;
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
			    public string data
			    {
				    get{ return _data;}
				    set{
					    has_field.set_field(1, true);
					    _data = value;
				    }
			    }
			    public bool HasData
			    {
				    get { return has_field.has_field(1);}
			    }
			
			    /// <summary>
			    /// A reply that carries only data leaves HasResult false and result false, so the
			    /// flag alone cannot tell a false result from one that was never sent. Check
			    /// HasResult.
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
							    this.data = deserialize.read_string();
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
				    if (has_field.has_field(1)) 
				    {
					    serialize.write_string(data, 1);	
				    }
    				return serialize.close();
			    }
		    }
	    }
    }
}
