/*
 * Plain data holder for one weighted random entry: a rarity, a weight, the table references,
 * min–max ranges for three reward kinds and a tag list. It has no logic.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class PokeballRandomWeightConfigData
{
    public int Rarity;
    public int Weight;

    public int NumberTable;
    public int WeightTable;

    public int CopperMin;
    public int CopperMax;

    public int PieceMin;
    public int PieceMax;

    public int CardMin;
    public int CardMax;

    public List<int> PokemonTags;
}
