/*
 * Builds the game's ability catalogue: AbilityPool recreates its list, then constructs each
 * ability-set object, and CoreAbilitySet subclasses register abilities into the pool's list and
 * dictionary. A set defines one ability at a time. NewAbility, NewPassive or NewAbilityNoMechanic
 * registers a fresh AbilityData and makes it current. The setters and properties that follow write
 * onto that current ability and its mechanic until the next New call replaces them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AbilityPool : KJSingleton<AbilityPool>
{
	public List<AbilityData> abilityDataList;

	AbilityData abilityData;

    /// <summary>
    /// Keyed by UDID; Dictionary.Add throws ArgumentException on a repeated key, so every ability
    /// needs a distinct UDID.
    /// </summary>
    public Dictionary<string, AbilityData> abilityDic = new Dictionary<string, AbilityData>();

	/// <summary>
	/// The list is recreated before the set objects below are built; those objects are not stored,
	/// so whatever they add must come from their constructors.
	/// </summary>
	protected override void OnInitialize()
	{
        abilityDataList = new List<AbilityData>();

        new Physical_AbilitySet();
        new Fire_AbilitySet();
        new Frost_AbilitySet();
        new Nature_AbilitySet();
        new Lighting_AbilitySet();
        new Shadow_AbilitySet();
        new Ally_AbilitySet();
        new General_Enemy_AbilitySet();
        new Enemy_Ability_ZPCI();
        new Enemy_Ability_Zone2();
        new Enemy_Ability_Zone3();
        new Enemy_Ability_Zone4();
        new Enemy_Ability_Zone5();
        new Enemy_Ability_Zone6();
        new Enemy_Ability_Zone7();
        new Enemy_Ability_Zone9();
    }

	AbilityMechanic    CreateMechanic()
    {
        AbilityMechanic mechanic = new AbilityMechanic();
		return mechanic;
    }

    /// <summary>
    /// Stores udid without a prefix, so with the default an empty udid becomes the key "" and a
    /// second such call throws on the dictionary Add.
    /// </summary>
    void CreateNewAbility(string name, string udid="", string iconName = "Skill0")
	{
		abilityData = new AbilityData();
		abilityData.name = name;
		abilityData.icon = iconName;
		abilityData.UDID = udid;
		abilityDataList.Add(abilityData);
        abilityDic.Add(udid, abilityData);
    }
}

/// <summary>
/// The constructor calls the virtual Initialize, so a subclass override runs from the base
/// constructor, before the subclass's own constructor body.
/// </summary>
public class CoreAbilitySet
{
	protected AbilityData  ability;
	protected AbilityMechanic mechanic;
    protected Sonny.Element defaultElement = Sonny.Element.Physical;

    protected string    prefix = "G";

    public CoreAbilitySet()
    {
        Initialize();
    }

    protected virtual void Initialize()
    {

    }

	void    CreateMechanic()
    {
		mechanic = new AbilityMechanic ();
		ability.mechanic = mechanic;
    }

    protected void     NewAbilityNoMechanic(string name, string udid = "", string iconName = "Skill0", string iconDir = "")
	{
		ability = new AbilityData();
		ability.name = name;
		ability.icon = iconName;
        // With the default prefix, udid "Slash" becomes "G_Slash"; an empty udid gives "G_", so
        // two such calls collide in the dictionary.
        ability.UDID = prefix + "_" + udid;
		ability.element = defaultElement;
		KJSingleton<AbilityPool>.Singleton.abilityDataList.Add(ability);
		KJSingleton<AbilityPool>.Singleton.abilityDic.Add(ability.UDID, ability);
		// Drops the previous ability's mechanic, so Reaction, Condition and CreateReaction throw
		// NullReferenceException until CreateMechanic runs; NewPassive leaves it null.
		mechanic = null;
	}

    protected void     NewAbility(string name, string udid="", string iconName = "Skill0" , string iconDir="")
    {
        NewAbilityNoMechanic(name, udid, iconName, iconDir);
        CreateMechanic();
    }

    protected void     NewPassive(string name, string udid = "", string buffId = "", string iconName = "Skill0", string iconDir="")
    {
        NewAbilityNoMechanic(name, udid, iconName, iconDir);
        ability.passiveBuffUDID = buffId;

    }

    protected void SetCDAndTarget(int cooldown=0, AbilityData.Target targetType=AbilityData.Target.Enemy)
    {
        ability.cooldownMax = cooldown;
        ability.targetType = targetType;
    }

    protected void SetAnimationType(AbilityData.AnimationType animationType)
    {
        ability.animationType = animationType;
    }

    /// <summary>
    /// Also stores the new reaction on the current mechanic through the Reaction setter before
    /// returning it.
    /// </summary>
    protected AbilityReaction CreateReaction(AbilityReaction.Type type)
    {
        return Reaction = AbilityReaction.GetNew(type);
    }

    protected string Description
    {
        get
        {
            return ability.description;
        }
        set
        {
            ability.description = value;
        }
    }

    protected string ConditionDescription
    {
        get
        {
            return ability.conditionDescription;
        }
        set
        {
            ability.conditionDescription = value;
        }
    }

    protected AbilityReaction Reaction
    {
        get
        {
            return mechanic.reaction;
        }
        set
        {
            mechanic.reaction = value;
        }
    }

    protected AbilityCondition Condition
    {
        get
        {
            return mechanic.condition;
        }
        set
        {
            mechanic.condition = value;
        }
    }
}
