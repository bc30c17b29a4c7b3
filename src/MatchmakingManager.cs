using ConfigData;
using Protocol;
using Protocol.s2c;
using Protocol.c2s;

/// <summary>
/// Unlike MailManager, the constructor is public, so many instances can exist.
/// </summary>
public class MatchmakingManager : Manager
{

    public MatchmakingManager()
    {
        
    }
}
