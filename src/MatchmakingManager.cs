/*
 * Declares an empty Manager subclass with only a public constructor.
 */
using static Protocol.s2c;
using static Protocol.c2s;

public class MatchmakingManager : Manager
{

    public MatchmakingManager()
    {
        
    }
}
