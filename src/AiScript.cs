/// <summary>
/// The enemy's status: the same fight rules as the player's, driven by RandomFight's messages.
/// </summary>
public class AiScript : playerStatus
{
}
