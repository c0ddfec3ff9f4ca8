/*
 * Serializable enums for game outcome states and bonus kinds.
 */
using UnityEngine;

[System.Serializable]
public enum GameStates 
{
 Ingame=0,
 Win=1,
 Lose=2
}

[System.Serializable]
public enum BonusType 
{
 KillAllEnemies=0,
 RemovePenalty=1,
 FreezeEveryone=2
}
