/*
 * Static lookup of characters by index, filled once by the static constructor with the default
 * Character under key 0. GetCharacter throws KeyNotFoundException for any other key.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CharacterData
{
    static Dictionary<int, Character> CharacterDico = new Dictionary<int, Character>();


    static CharacterData(){
        Initialize();
    }

    private static void Initialize(){
        CharacterDico.Add(0, new Character());
    }

    public static Character GetCharacter(int indice){
        return CharacterDico[indice];
    }
}
