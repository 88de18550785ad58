/*
 * Builds a fixed set of six Command abilities and stores them in a static Hashtable shared by
 * every instance, keyed by an integer hash of each ability's name. Awake must run CreateAbilities
 * before LoadDataOntoHashTable, because the loading step reads the Name of each created Command.
 * Lookups must use HashData on the same name string to find an entry.
 */
using System.Collections;
using UnityEngine;

public class AbilityHash : MonoBehaviour
{
    public static Hashtable Abilities = new Hashtable();
    public Command Attack, Guard, Repos, Rouge, Jaune, ChangeMode;

    private void Awake()
    {
        CreateAbilities();
        LoadDataOntoHashTable();
    }

    private void Update()
    {
    }

    /// <summary>
    /// Adds each character code times 31 raised to its position, so "ab" gives 97*1 + 98*31 = 3135.
    /// Mathf.Pow works in float, and each term is cast to int before it is added.
    /// </summary>
    public static int HashData(string data)
    {
        int hashedVal = 0;
        int prime = 31;
        for (int i = 0; i < data.Length; i++)
        {
            hashedVal += (int)(data[i] * Mathf.Pow(prime, i));
        }
        return (Mathf.Abs(hashedVal));
    }

    private void CreateAbilities()
    {
        Attack = new Command("Attack", 1);
        Guard = new Command("Guard", 0);
        ChangeMode = new Command("Change Mode", 0);
        Repos = new Command("Repos", 1, 1, true);
        Rouge = new Command("Rouge", 1, "Fire", 1);
        Jaune = new Command("Jaune", 1, "Electric", 1);
    }

    /// <summary>
    /// Hashtable.Add throws on a duplicate key, so two names hashing equal will fail. The static
    /// table is cleared first, so a second Awake fills it afresh.
    /// </summary>
    private void LoadDataOntoHashTable()
    {
        Abilities.Clear();
        Abilities.Add(HashData(Attack.Name), Attack);
        Abilities.Add(HashData(Guard.Name), Guard);
        Abilities.Add(HashData(Repos.Name), Repos);
        Abilities.Add(HashData(Rouge.Name), Rouge);
        Abilities.Add(HashData(Jaune.Name), Jaune);
        Abilities.Add(HashData(ChangeMode.Name), ChangeMode);
    }
}
