// The sets that AbilityPool builds. Each registers its abilities in Initialize under its own prefix;
// each holds one plain ability.

public class Physical_AbilitySet : CoreAbilitySet
{
    /// <summary>
    /// Sets no defaultElement, so Physical_Strike keeps whatever element CoreAbilitySet leaves
    /// there.
    /// </summary>
    protected override void Initialize()
    {
        // Must come before NewAbility, because each id joins the prefix and the short id with an
        // underscore, giving Physical_Strike here.
        prefix = "Physical";

        NewAbility("Strike", "Strike");
        // SetCDAndTarget, CreateReaction and Description all fill in the ability that the last
        // NewAbility made, so each set calls them after it.
        SetCDAndTarget(0, AbilityData.Target.Enemy);
        CreateReaction(AbilityReaction.Type.Damage);
        Description = "Deals physical damage to an enemy.";
    }
}

public class Fire_AbilitySet : CoreAbilitySet
{
    /// <summary>
    /// The tests expect constructing a second Fire_AbilitySet to throw ArgumentException, because
    /// Fire_Bolt is already in the pool.
    /// </summary>
    protected override void Initialize()
    {
        prefix = "Fire";
        // Set before NewAbility so that the new ability takes it; the tests read Fire back from
        // Fire_Bolt.
        defaultElement = Sonny.Element.Fire;

        // Fire Bolt is the display name and Bolt the short id. The Frost, Nature, Lighting and
        // Shadow sets reuse Bolt, so only their prefixes keep Fire_Bolt, Frost_Bolt and the rest
        // apart.
        NewAbility("Fire Bolt", "Bolt");
        // Cooldown 1, read back as cooldownMax, against 0 for the physical strike and the enemy
        // attacks.
        SetCDAndTarget(1, AbilityData.Target.Enemy);
        CreateReaction(AbilityReaction.Type.Damage);
        Description = "Deals fire damage to an enemy.";
    }
}

public class Frost_AbilitySet : CoreAbilitySet
{
    protected override void Initialize()
    {
        prefix = "Frost";
        // As in the Fire set, the element is set ahead of NewAbility, so Frost_Bolt is a Frost
        // ability.
        defaultElement = Sonny.Element.Frost;

        NewAbility("Frost Bolt", "Bolt");
        SetCDAndTarget(1, AbilityData.Target.Enemy);
        CreateReaction(AbilityReaction.Type.Damage);
        Description = "Deals frost damage to an enemy.";
    }
}

public class Nature_AbilitySet : CoreAbilitySet
{
    protected override void Initialize()
    {
        prefix = "Nature";
        defaultElement = Sonny.Element.Nature;

        NewAbility("Nature Bolt", "Bolt");
        SetCDAndTarget(1, AbilityData.Target.Enemy);
        CreateReaction(AbilityReaction.Type.Damage);
        Description = "Deals nature damage to an enemy.";
    }
}

public class Lighting_AbilitySet : CoreAbilitySet
{
    protected override void Initialize()
    {
        prefix = "Lighting";
        defaultElement = Sonny.Element.Lighting;

        NewAbility("Lighting Bolt", "Bolt");
        SetCDAndTarget(1, AbilityData.Target.Enemy);
        CreateReaction(AbilityReaction.Type.Damage);
        Description = "Deals lighting damage to an enemy.";
    }
}

public class Shadow_AbilitySet : CoreAbilitySet
{
    protected override void Initialize()
    {
        prefix = "Shadow";
        defaultElement = Sonny.Element.Shadow;

        NewAbility("Shadow Bolt", "Bolt");
        SetCDAndTarget(1, AbilityData.Target.Enemy);
        CreateReaction(AbilityReaction.Type.Damage);
        Description = "Deals shadow damage to an enemy.";
    }
}

public class Ally_AbilitySet : CoreAbilitySet
{
    protected override void Initialize()
    {
        // Prefix Ally gives the id Ally_Heal.
        prefix = "Ally";

        NewAbility("Heal", "Heal");
        // This is the only set here with cooldown 2 and an Ally target, and the only one that
        // makes a Heal reaction.
        SetCDAndTarget(2, AbilityData.Target.Ally);
        CreateReaction(AbilityReaction.Type.Heal);
        Description = "Heals an ally.";
    }
}

public class General_Enemy_AbilitySet : CoreAbilitySet
{
    protected override void Initialize()
    {
        // Prefix Enemy makes the passive's id Enemy_Armor, the key the tests look up.
        prefix = "Enemy";

        // The third argument becomes passiveBuffUDID, Armor_Buff. With no CreateReaction after it,
        // the tests find mechanic null.
        NewPassive("Armor", "Armor", "Armor_Buff");
        SetCDAndTarget(0, AbilityData.Target.Self);
        Description = "Passive: takes less damage.";
    }
}

public class Enemy_Ability_ZPCI : CoreAbilitySet
{
    protected override void Initialize()
    {
        prefix = "ZPCI";

        // ZPCI and every ZoneN set below use the short id Attack, so only the prefix separates
        // ZPCI_Attack from Zone2_Attack. Two sets sharing a prefix would repeat an id, which the
        // pool refuses with ArgumentException.
        NewAbility("Attack", "Attack");
        SetCDAndTarget(0, AbilityData.Target.Enemy);
        CreateReaction(AbilityReaction.Type.Damage);
        Description = "Deals damage to an enemy.";
    }
}

public class Enemy_Ability_Zone2 : CoreAbilitySet
{
    protected override void Initialize()
    {
        // The same ability as in the ZPCI set, under the prefix Zone2.
        prefix = "Zone2";

        NewAbility("Attack", "Attack");
        SetCDAndTarget(0, AbilityData.Target.Enemy);
        CreateReaction(AbilityReaction.Type.Damage);
        Description = "Deals damage to an enemy.";
    }
}

public class Enemy_Ability_Zone3 : CoreAbilitySet
{
    protected override void Initialize()
    {
        prefix = "Zone3";

        NewAbility("Attack", "Attack");
        SetCDAndTarget(0, AbilityData.Target.Enemy);
        CreateReaction(AbilityReaction.Type.Damage);
        Description = "Deals damage to an enemy.";
    }
}

public class Enemy_Ability_Zone4 : CoreAbilitySet
{
    protected override void Initialize()
    {
        prefix = "Zone4";

        NewAbility("Attack", "Attack");
        SetCDAndTarget(0, AbilityData.Target.Enemy);
        CreateReaction(AbilityReaction.Type.Damage);
        Description = "Deals damage to an enemy.";
    }
}

public class Enemy_Ability_Zone5 : CoreAbilitySet
{
    protected override void Initialize()
    {
        prefix = "Zone5";

        NewAbility("Attack", "Attack");
        SetCDAndTarget(0, AbilityData.Target.Enemy);
        CreateReaction(AbilityReaction.Type.Damage);
        Description = "Deals damage to an enemy.";
    }
}

public class Enemy_Ability_Zone6 : CoreAbilitySet
{
    protected override void Initialize()
    {
        prefix = "Zone6";

        NewAbility("Attack", "Attack");
        SetCDAndTarget(0, AbilityData.Target.Enemy);
        CreateReaction(AbilityReaction.Type.Damage);
        Description = "Deals damage to an enemy.";
    }
}

public class Enemy_Ability_Zone7 : CoreAbilitySet
{
    protected override void Initialize()
    {
        prefix = "Zone7";

        NewAbility("Attack", "Attack");
        SetCDAndTarget(0, AbilityData.Target.Enemy);
        CreateReaction(AbilityReaction.Type.Damage);
        Description = "Deals damage to an enemy.";
    }
}

public class Enemy_Ability_Zone9 : CoreAbilitySet
{
    protected override void Initialize()
    {
        // This is the last of sixteen sets with one ability each, matching the sixteen entries the
        // tests count in both abilityDataList and abilityDic.
        prefix = "Zone9";

        NewAbility("Attack", "Attack");
        SetCDAndTarget(0, AbilityData.Target.Enemy);
        CreateReaction(AbilityReaction.Type.Damage);
        Description = "Deals damage to an enemy.";
    }
}
