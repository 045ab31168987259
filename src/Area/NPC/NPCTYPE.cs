/*
 * Enumerates the five NPC type values that the area code can select from.
 */
namespace RPG.Area.NPC
{
    public enum NPCTYPE
    {
        DEFAULT, 

        STATIC, 

        MOVING, 

        STATIONARY, 

        MOVEEVENT
    }
}
