/// <summary>
/// Plain data for one ability: display strings, UDID and passiveBuffUDID strings, element, cooldown
/// and target kind, plus an AbilityMechanic that pairs a reaction with a condition.
/// AbilityReaction.GetNew makes a reaction of a given type. The tests find damage abilities
/// carrying a Damage reaction, and the passive Enemy_Armor with no mechanic at all.
/// </summary>
public class AbilityData
{
    public enum Target { Enemy, Self, Ally }

    public enum AnimationType { }

    public string name;
    public string icon;
    public string UDID;
    public Sonny.Element element;
    public string passiveBuffUDID;
    public int cooldownMax;
    public Target targetType;
    public AnimationType animationType;
    public string description;
    public string conditionDescription;
    public AbilityMechanic mechanic;
}

public class AbilityMechanic
{
    public AbilityReaction reaction;
    public AbilityCondition condition;
}

public class AbilityReaction
{
    public enum Type { Damage, Heal }

    public Type type;

    public static AbilityReaction GetNew(Type type)
    {
        AbilityReaction reaction = new AbilityReaction();
        reaction.type = type;
        return reaction;
    }
}

public class AbilityCondition
{
}

namespace Sonny
{
    public enum Element { Physical, Fire, Frost, Nature, Lighting, Shadow }
}
