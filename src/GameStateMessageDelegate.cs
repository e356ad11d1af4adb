/*
 * Callback signature whose handlers receive the game state as a plain string.
 */
using UnityEngine.Events;

public delegate void GameStateMessageDelegate(string gameState);  
