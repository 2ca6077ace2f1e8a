// Stand-in for the game's own classes that the plugin patches.
using System.Runtime.CompilerServices;

public class PlayerHealth
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Die(string killer)
    {
    }
}

public class GameManager
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EndMatch()
    {
    }
}
